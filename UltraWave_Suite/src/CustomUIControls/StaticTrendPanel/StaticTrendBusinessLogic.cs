/*
 * Turns stored measurements for one main measurement node and up to three overlay nodes into chart
 * curves. Each curve gets OLE-date X values, float Y values, a Y-axis key, a localised title and a
 * line colour. A caller supplies the nodes and the five settings lists through a constructor or
 * the properties, may call VerifyMeasurementNodes or ReloadMeasurementNodes, then calls LoadGraph
 * and reads CurveList, MaxSize and the date range. LoadGraph fetches the main layer, picks curves
 * by the main node's sensor group, builds overlay curves through CreateOverlay and pads every
 * curve to one length. Each layer fetch widens a shared minimum and maximum date that persist
 * until ResetDates, and per-curve visibility flags persist between LoadGraph calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    /// <summary>
    /// Builds the chart data for one main measurement node and up to three overlay nodes. Curves
    /// pile up in _CurveList in build order: main-graph curves first, then each overlay's curves in
    /// overlay-list order. After that, every curve is padded to one common length.
    /// </summary>
    public class StaticTrendBusinessLogic
    {
        #region enums
        /// <summary>
        /// Each member name is turned into a DataTable column name through ToString(). That name is
        /// used both for Columns.Contains checks and for row cell lookups, so renaming a member
        /// changes which column is read.
        /// </summary>
        public enum LayerDataColumns
        { 
        /// <summary>
        /// The literal "MeasureDate" also appears in the Compute expressions of
        /// RetrieveGraphLayerData, so this column name is tied to this member in two places. Every
        /// layer method reads it for the X value of each row it keeps.
        /// </summary>
        MeasureDate,
        /// <summary>
        /// Read by the main and overlay USRMS layer methods. LoadGraph and CreateOverlay check
        /// Columns.Contains with this name before either method is called.
        /// </summary>
        USRMS,
        /// <summary>
        /// Column for the USMaxRMS curves, with the same check-then-read pattern as USRMS.
        /// </summary>
        USMaxRMS,
        /// <summary>
        /// Read as the USPeak column, while the visibility and colour settings for this curve are
        /// named with USRealPeak.
        /// </summary>
        USPeak,
        /// <summary>
        /// Column for the ultrasound crest curve. Its prior-alarm string is "USCrest" and its
        /// synchronised overlay key suffix is "-USCrest", both shorter than this name.
        /// </summary>
        USCrestFactor,
        /// <summary>
        /// The four vibration columns feed the accelerometer curves. The prior-alarm strings
        /// "VibAccRMS", "VibAccPeak" and "VibVeloRMS" equal their member names, but the crest curve
        /// uses "VibAccCrest" instead of VibAccCrestFactor.
        /// </summary>
        VibAccRMS,
        VibAccPeak,
        VibAccCrestFactor,
        VibVeloRMS,
        /// <summary>
        /// Dry-temperature column of a humidity sensor, matched by the prior-alarm string
        /// "HumDryTemp" rather than by this name.
        /// </summary>
        HumidityDryTemp,
        /// <summary>
        /// Relative-humidity column, matched by the prior-alarm string "HumRel".
        /// </summary>
        HumidityRel,
        /// <summary>
        /// Temperature column; its prior-alarm string is "Temp".
        /// </summary>
        TemperatureValue,
        /// <summary>
        /// RPM column; its prior-alarm string is "RPM", not this member name.
        /// </summary>
        RPMValue,
        /// <summary>
        /// Mass-flow column; its prior-alarm string is "MFL".
        /// </summary>
        MFLValue,
        GreaseQty
        }


        /// <summary>
        /// Picks which settings list and which node a call works on. The three overlay members map
        /// to positions 0, 1 and 2 of the overlay list.
        /// </summary>
        public enum LayerTypes
        { 
        /// <summary>
        /// Selects _GraphSettings in RetrieveGraphSettings and _MainCategory in
        /// RetrieveGraphLayerData.
        /// </summary>
        MainGraph,
        /// <summary>
        /// Selects _OverlayOneSettings and overlay entry 0. That entry exists only when the list
        /// holds at least one node.
        /// </summary>
        First_Overlay,
        /// <summary>
        /// Selects _OverlayTwoSettings and overlay entry 1, which exists only when the list holds
        /// two or more nodes.
        /// </summary>
        Second_Overlay,
        /// <summary>
        /// Selects _OverlayThreeSettings and overlay entry 2. No member reaches entries after index
        /// 2, so such entries are never charted.
        /// </summary>
        Third_Overlay

        }
        #endregion

        #region Data Members

        /// <summary>
        /// One data-access instance serves every layer query. Only RetrieveGraphLayerData calls it,
        /// once per layer per load.
        /// </summary>
        private StaticTrendDataAccess _DataAccess = new StaticTrendDataAccess();
        /// <summary>
        /// Loads nodes by ID for the ID constructor, ReloadMeasurementNodes and AddOverlayGraph.
        /// VerifyMeasurementNodes and each layer method create their own NodeBusinessLogic instead
        /// of using this field.
        /// </summary>
        private Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
        /// <summary>
        /// The constructors use it to read the five settings lists, and RetrieveGraphLayerData uses
        /// it for the limit settings. LoadGraph, CreateOverlay and every layer method declare a
        /// local _ConfigManager that hides this field inside them.
        /// </summary>
        private SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
        /// <summary>
        /// RetrieveGraphLayerData reads this through the GeneralSettings property, so the main
        /// layer and every overlay use the same measurement limit. LoadGraph also reads a
        /// background colour from it.
        /// </summary>
        private List<UltraWave_Suite.SystemConfig.SysConfig> _GeneralSettings;
        /// <summary>
        /// Holds the main graph's show-alarm and show-event values, the per-curve visibility
        /// switches and the per-curve line colours. LoadGraph passes it to the main layer methods
        /// as their Settings argument.
        /// </summary>
        private List<UltraWave_Suite.SystemConfig.SysConfig> _GraphSettings;
        /// <summary>
        /// Settings for overlay position 0. CreateOverlay reads the show values, the curve
        /// visibility and the line colours for the first overlay node from this list.
        /// </summary>
        private List<UltraWave_Suite.SystemConfig.SysConfig> _OverlayOneSettings;
        /// <summary>
        /// Settings for overlay position 1, read the same way as the first slot.
        /// </summary>
        private List<UltraWave_Suite.SystemConfig.SysConfig> _OverlayTwoSettings;
        /// <summary>
        /// Settings for overlay position 2, the last slot CreateOverlay maps.
        /// </summary>
        private List<UltraWave_Suite.SystemConfig.SysConfig> _OverlayThreeSettings;
        /// <summary>
        /// The main node. LoadGraph reads its NodeID for the base axis key and its sensor group to
        /// pick curves, and the main layer methods read its sensor group ID. It must be set before
        /// LoadGraph, ReloadMeasurementNodes or VerifyMeasurementNodes runs.
        /// </summary>
        private UltraWave_Suite.Node.MeasurementNode _MainCategory;
        /// <summary>
        /// The capacity of 3 matches the limit that AddOverlayGraph enforces. The constructor that
        /// takes a list, and the property setter, both replace this list and apply no limit.
        /// </summary>
        private List<Node.MeasurementNode> _OverlayCategoryList = new List<UltraWave_Suite.Node.MeasurementNode>(3);
        /// <summary>
        /// Every layer method appends to this list, in build order; nothing in this class removes
        /// entries. The CurveList property hands out this same instance.
        /// </summary>
        private List<Curve> _CurveList = new List<Curve>();
        private List<HorizontalLine> _HorizontalLineList = new List<HorizontalLine>();
        private List<UltraWave_Suite.Event.Event> _EventList = new List<UltraWave_Suite.Event.Event>();
        /// <summary>
        /// Also decides the axis-key format. When true, the caller puts a per-metric suffix into
        /// the key before the layer method adds the unit prefix. When false, the layer method adds
        /// its own suffix.
        /// </summary>
        private bool _IsXAxisSynchronized = false;
        private bool _ShowPriorAlarm = false;
        /// <summary>
        /// Rewritten on every LoadGraph call from the ShowAlarms value in the main-graph settings.
        /// </summary>
        private bool _ShowMainLayerAlarms = false;
        private bool _ShowMainLayerEvents = false;
        /// <summary>
        /// Rewritten by CreateOverlay for each overlay in turn.
        /// </summary>
        private bool _ShowOverlayAlarms = false;
        private bool _ShowOverlayEvents = false;
        /// <summary>
        /// Starting extremes: any real date is below the starting minimum and above the starting
        /// maximum. ResetDates puts them back.
        /// </summary>
        private DateTime _MaxDate = DateTime.MinValue;
        /// <summary>
        /// Widening example: a main layer spanning day 3 to day 9 and an overlay spanning day 1 to
        /// day 5 leave _MinDate at day 1 and _MaxDate at day 9.
        /// </summary>
        private DateTime _MinDate = DateTime.MaxValue;
        /// <summary>
        /// One resource manager serves every axis title. Each layer method looks up a fixed key
        /// such as "String1" with BLShared.CurrentUICulture, so titles follow that culture rather
        /// than the thread's. GetString returns null for a key it cannot find, and string
        /// concatenation then treats that null as empty.
        /// </summary>
        private ResourceManager _ResManager =
                                   new ResourceManager("UltraWave_Suite.customUIControls.StaticTrendPanel.StaticTrendStrings",
                                                        Assembly.GetExecutingAssembly());
        /// <summary>
        /// Length of the longest XData or YData list over all curves, set by
        /// MakeCurvePointsListSameSize. Stays 0 when no curve was built.
        /// </summary>
        private int m_maxSize;
        /// <summary>
        /// These flags keep each main-graph curve's visibility between LoadGraph calls. An initial
        /// load sets them from the saved graph settings, and a later load flips one of them through
        /// the trigger indicator. Overlay curves never read them.
        /// </summary>
        private bool m_USRMS_Curve_Visible;
        /// <summary>
        /// Holds the USMaxRMS curve's visibility between loads; the USMaxRMS trigger value flips
        /// it.
        /// </summary>
        private bool m_USMaxRMS_Curve_Visible;
        /// <summary>
        /// Holds the USPeak curve's visibility; the USPeak trigger value flips it.
        /// </summary>
        private bool m_USPeak_Curve_Visible;
        /// <summary>
        /// The USCrestFactor trigger value flips this flag. The flag feeds the crest curve whose
        /// prior-alarm string is "USCrest".
        /// </summary>
        private bool m_USCrest_Curve_Visible;
        /// <summary>
        /// The RMSAcceleration trigger value flips this flag.
        /// </summary>
        private bool m_VibAccRMS_Curve_Visible;
        /// <summary>
        /// The PeakAcceleration trigger value flips this flag.
        /// </summary>
        private bool m_VibAccPeak_Curve_Visible;
        /// <summary>
        /// The CrestFactorAcceleration trigger value flips this flag.
        /// </summary>
        private bool m_VibAccCrest_Curve_Visible;
        /// <summary>
        /// The RMSSpeed trigger value flips this flag; it governs the velocity RMS curve.
        /// </summary>
        private bool m_VibVeloRMS_Curve_Visible;
        /// <summary>
        /// The Dry trigger value flips this flag.
        /// </summary>
        private bool m_HumDryTemp_Curve_Visible;
        /// <summary>
        /// The RelativeHumidity trigger value flips this flag.
        /// </summary>
        private bool m_HumRel_Curve_Visible;
        /// <summary>
        /// The Temperature trigger value flips this flag.
        /// </summary>
        private bool m_Temperature_Curve_Visible;
        /// <summary>
        /// The RPM trigger value flips this flag.
        /// </summary>
        private bool m_RPM_Curve_Visible;
        /// <summary>
        /// The MFL trigger value flips this flag.
        /// </summary>
        private bool m_MFL_Curve_Visible;

        /// <summary>
        /// Only GraphTag reads or writes this field. Each layer method declares a local _Tag that
        /// hides it, so building curves never changes GraphTag.
        /// </summary>
        private string _Tag = string.Empty;
        /// <summary>
        /// Names the main-graph curve to build first; an empty string selects the default order.
        /// The switches compare it with literal strings such as "USCrest", "HumDryTemp" and "Temp",
        /// which do not all match LayerDataColumns names.
        /// </summary>
        private string _PriorAlarmCurve = string.Empty;
        #endregion

        #region Methods
        /// <summary>
        /// Default Constructor
        /// </summary>
        public StaticTrendBusinessLogic()
        {

        }

        /// <summary>
        /// Reads all five settings lists and loads the main node by ID. The overlay list starts
        /// empty. Settings are read only here, so later changes to the saved configuration are seen
        /// only after the settings properties are set again.
        /// </summary>
        public StaticTrendBusinessLogic(int MainCategoryID)
        {
            // Each RetrieveSettings call reads one settings group from the configuration store at
            // construction time.
            _GeneralSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults);
            _GraphSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph);
            _OverlayOneSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne);
            _OverlayTwoSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo);
            _OverlayThreeSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree);
            // The node is looked up once here. Calling ReloadMeasurementNodes later fetches it
            // again by the same ID.
            _MainCategory = _NodeManager.RetrieveCategory(MainCategoryID);
        }

        /// <summary>
        /// Same as the ID constructor, but takes a node that is already loaded, so no node lookup
        /// is made.
        /// </summary>
        public StaticTrendBusinessLogic(Node.MeasurementNode MainCategory)
        {
            // Same settings reads as the ID constructor; only the main node comes from the caller.
            _GeneralSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults);
            _GraphSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph);
            _OverlayOneSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne);
            _OverlayTwoSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo);
            _OverlayThreeSettings = _ConfigManager.RetrieveSettings(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree);
            // Kept by reference, so later loads see changes the caller makes to this node object
            // until ReloadMeasurementNodes swaps in a fresh copy.
            _MainCategory = MainCategory;
        }

        /// <summary>
        /// Keeps the caller's lists by reference, not copies. AddOverlayGraph,
        /// VerifyMeasurementNodes and ReloadMeasurementNodes then change the very overlay list the
        /// caller passed in.
        /// </summary>
        public StaticTrendBusinessLogic(UltraWave_Suite.Node.MeasurementNode MainCategory, List<Node.MeasurementNode> OverlayCategoryList,
                                            List<SystemConfig.SysConfig> GeneralSettings, List<SystemConfig.SysConfig> GraphSettings,
                                            List<SystemConfig.SysConfig> FirstOverlaySettings, List<SystemConfig.SysConfig> SecondOverlaySettings,
                                            List<SystemConfig.SysConfig> ThirdOverlaySettings)
        {
            // This constructor reads no configuration. Each list is used exactly as passed,
            // including a null one.
            _GeneralSettings = GeneralSettings;
            _GraphSettings = GraphSettings;
            _OverlayOneSettings = FirstOverlaySettings;
            _OverlayTwoSettings = SecondOverlaySettings;
            _OverlayThreeSettings = ThirdOverlaySettings;
            _MainCategory = MainCategory;
            // A list longer than three is accepted here. VerifyMeasurementNodes and
            // ReloadMeasurementNodes walk every entry, but CreateOverlay builds curves for the
            // first three only.
            _OverlayCategoryList = OverlayCategoryList;
        }
        /// <summary>
        /// Puts back the starting extremes, so the next set of dates starts from an empty range.
        /// </summary>
        public void ResetDates()
        {
            // Needed before a load whose range must not include dates from an earlier load,
            // because RetrieveGraphLayerData only ever widens the range.
            _MaxDate = DateTime.MinValue;
            _MinDate = DateTime.MaxValue;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the live list. A caller that clears it between LoadGraph calls starts the next
        /// load with no curves, and MakeCurvePointsListSameSize then pads only what that load
        /// added.
        /// </summary>
        public List<Curve> CurveList
        {
            get { return _CurveList; }
        }
        public List<HorizontalLine> HorizontalLineList
        {
            get { return _HorizontalLineList; }
        }

        public List<UltraWave_Suite.Event.Event> EventList
        {
            get { return _EventList; }
        }

        /// <summary>
        /// Counts every curve added. This can include a prior-alarm curve whose Visible is false,
        /// because that curve is added without the visibility check.
        /// </summary>
        public int SubSetNb
        {
            get { return _CurveList.Count; }
        }

        /// <summary>
        /// Holds a usable value only after LoadGraph has padded the curves. At that point every
        /// curve's XData and YData have exactly this many entries.
        /// </summary>
        public int MaxSize
        {
            get { return m_maxSize; }
        }

        /// <summary>
        /// Label owned by the caller; no other member of the class reads or writes it.
        /// </summary>
        public string GraphTag
        {
            get
            {
                return this._Tag;
            }

            set
            {
                _Tag = value;
            }
        }

        /// <summary>
        /// LoadGraph overwrites this from its own argument, so a value set here lasts only until
        /// the next LoadGraph call.
        /// </summary>
        public bool IsXAxisSynchronized
        {
            get { return _IsXAxisSynchronized; }
            set { _IsXAxisSynchronized = value; }
        }

        public DateTime MaximumDateTime
        {
            // Formats _MaxDate with the invariant culture and parses it back with the same
            // pattern, which drops fractions of a second: 10:15:30.750 comes back as 10:15:30.
            // Before any rows are seen it returns DateTime.MinValue, which survives the round trip
            // unchanged.
            get { return DateTime.ParseExact(_MaxDate.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
        }

        public DateTime MinimumDateTime
        {
            // Returned as stored, so fractions of a second are kept, unlike MaximumDateTime.
            // Before any rows are seen this is DateTime.MaxValue.
            get { return _MinDate; }
        }

        public UltraWave_Suite.Node.MeasurementNode MainCategory
        {
            // Setting a new node clears neither the curves nor the date range, so a following
            // LoadGraph appends to what is already there.
            get { return _MainCategory; }
            set { _MainCategory = value; }
        }

        public List<Node.MeasurementNode> OverlayCategoryList
        {
            get { return _OverlayCategoryList; }
            // The new list is kept by reference, with no copy and no size limit.
            set { _OverlayCategoryList = value; }
        }

        public List<SystemConfig.SysConfig> GeneralSettings
        {
            // Read on every RetrieveGraphLayerData call, so a replacement list takes effect at the
            // next layer fetch.
            get { return _GeneralSettings; }
            set { _GeneralSettings = value; }
        }

        public List<SystemConfig.SysConfig> GraphSettings
        {
            get { return _GraphSettings; }
            // LoadGraph reads curve visibility from this list only on an initial load. It reads
            // colours and the show values from it on every call.
            set { _GraphSettings = value; }
        }

        public List<SystemConfig.SysConfig> OverlayOneSettings
        {
            get { return _OverlayOneSettings; }
            // CreateOverlay uses this list for the node at overlay position 0.
            set { _OverlayOneSettings = value; }
        }

        public List<SystemConfig.SysConfig> OverlayTwoSettings
        {
            get { return _OverlayTwoSettings; }
            // CreateOverlay uses this list for the node at overlay position 1.
            set { _OverlayTwoSettings = value; }
        }

        public List<SystemConfig.SysConfig> OverlayThreeSettings
        {
            get { return _OverlayThreeSettings; }
            // CreateOverlay uses this list for the node at overlay position 2.
            set { _OverlayThreeSettings = value; }
        }
        #endregion

        #region Update
        /// <summary>
        /// Reloads MeasurementNodes from database, used when a Main Category is updated, needs to overlay categories
        /// </summary>
        public void ReloadMeasurementNodes()
        {
            // Fetches fresh copies of the main node and every overlay node by ID. MainCategory
            // must be non-null and have a NodeID.
            _MainCategory = _NodeManager.RetrieveCategory(Convert.ToInt32(_MainCategory.NodeID));
            // Fresh overlay nodes go into a temporary list first. If a lookup throws, it does so
            // before Clear, and the old overlay list is left untouched.
            List<UltraWave_Suite.Node.MeasurementNode> _TempNodeList = new List<UltraWave_Suite.Node.MeasurementNode>();
            // Walks every entry, including any past the third.
            for (int i = 0; i < _OverlayCategoryList.Count; i++)
            {
                // Convert.ToInt32 turns a boxed null into 0, so an overlay whose NodeID is null is
                // looked up as ID 0.
                _TempNodeList.Add(_NodeManager.RetrieveCategory(Convert.ToInt32(_OverlayCategoryList[i].NodeID)));
            }
            // Clear plus AddRange keeps the same list instance. Anyone holding that list, through
            // the property getter or from the constructor, sees the reloaded nodes.
            _OverlayCategoryList.Clear();
            _OverlayCategoryList.AddRange(_TempNodeList);
        }


        /// <summary>
        /// Adds an overlay category to the graph for later creation
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns>TRUE/FALSE dependent on whether overlay was added or not.</returns>
        public bool AddOverlayGraph(int CategoryID)
        {
            // Returns false without a lookup once three overlays are held. Nothing checks for
            // duplicates, so the same category ID can take two slots.
            if (_OverlayCategoryList.Count == 3)
                return false;
            // Position in the list sets the slot: the first added uses the first-overlay settings,
            // the second the second, and so on.
            _OverlayCategoryList.Add(_NodeManager.RetrieveCategory(CategoryID));
            // True means a slot was filled with whatever RetrieveCategory returned. It does not
            // say whether that node has any data.
            return true;
        }

        /// <summary>
        /// return the graph settings from the database dependent on which layer is selected
        /// </summary>
        /// <param name="LayerType">The type of layer that will have it's settings returned</param>
        public List<SystemConfig.SysConfig> RetrieveGraphSettings(LayerTypes LayerType)
        {
            // Stays null only for a value outside the four LayerTypes members.
            List<SystemConfig.SysConfig> _ConfigList = null;
            switch (LayerType)
            {
                case LayerTypes.MainGraph:
                    _ConfigList = _GraphSettings;
                    break;

                case LayerTypes.First_Overlay:
                    _ConfigList = _OverlayOneSettings;
                    break;

                case LayerTypes.Second_Overlay:
                    _ConfigList = _OverlayTwoSettings;
                    break;

                case LayerTypes.Third_Overlay:
                    _ConfigList = _OverlayThreeSettings;
                    break;
            }
            // The stored list itself is returned, not a copy. Edits the caller makes to it change
            // what later loads read.
            return _ConfigList;
        }

        /// <summary>
        /// returns the graph layer data dependent on which layer is selected
        /// </summary>
        /// <param name="CurrentLayer">The layer that has it's information returned</param>
        public DataTable RetrieveGraphLayerData(LayerTypes CurrentLayer)
        {
            // An overlay slot with no node in the list gives a null table. Callers then build no
            // curves for that layer.
            Node.MeasurementNode _MeasureNode = null;
            DataTable _LayerData = null;
            // The main graph needs no length check. Each overlay case checks the list length
            // before indexing, so an empty slot raises no exception.
            switch (CurrentLayer)
            {
                case LayerTypes.MainGraph:
                    _MeasureNode = _MainCategory;
                    break;

                case LayerTypes.First_Overlay:
                    if (_OverlayCategoryList.Count > 0)
                        _MeasureNode = _OverlayCategoryList[0];
                    break;

                case LayerTypes.Second_Overlay:
                    if (_OverlayCategoryList.Count > 1)
                        _MeasureNode = _OverlayCategoryList[1];
                    break;

                case LayerTypes.Third_Overlay:
                    if (_OverlayCategoryList.Count > 2)
                        _MeasureNode = _OverlayCategoryList[2];
                    break;
                default:
                    break;
            }
            // With no node, no query runs and the shared date range stays as it was.
            if (_MeasureNode != null)
            {
                // The four limit settings are checked in a fixed order: All, Most recent, Date
                // range, From event. The first non-empty one decides the query. If all four are
                // empty, the table stays null and the layer draws nothing. Every layer reads the
                // same general settings, so the main graph and all overlays share one limit.
                string _MeasurementLimit = _ConfigManager.RetrieveStaticTrendingDefaultSetting(this.GeneralSettings, SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All);

                // Example: if All is empty and Most recent holds text, the Most_Recent query runs.
                // If All also held text, All would win and Most recent would not be read.
                if (_MeasurementLimit != string.Empty)
                {
                    // "All" passes an empty limit argument. The other three modes pass the text of
                    // their own setting as the argument.
                    _LayerData = _DataAccess.GetGraphLayerData(_MeasureNode.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(_MeasureNode.NodeID), MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.All, "");
                }
                else
                {
                    // Reached only when the All setting is empty.
                    _MeasurementLimit = _ConfigManager.RetrieveStaticTrendingDefaultSetting(this.GeneralSettings, SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent);
                    if (_MeasurementLimit != string.Empty)
                    {
                        // The setting is read a second time here to use as the argument. It is the
                        // same value that was just tested as non-empty.
                        _LayerData = _DataAccess.GetGraphLayerData(_MeasureNode.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(_MeasureNode.NodeID), MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.Most_Recent, _ConfigManager.RetrieveStaticTrendingDefaultSetting(this.GeneralSettings, SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent));
                    }
                    else
                    {
                        // Reached only when both All and Most recent are empty.
                        _MeasurementLimit = _ConfigManager.RetrieveStaticTrendingDefaultSetting(this.GeneralSettings, SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange);
                        if (_MeasurementLimit != string.Empty)
                        {
                            _LayerData = _DataAccess.GetGraphLayerData(_MeasureNode.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(_MeasureNode.NodeID), MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.Date_Range, _ConfigManager.RetrieveStaticTrendingDefaultSetting(this.GeneralSettings, SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange));
                        }
                        else
                        {
                            // Reached only when the first three limit settings are all empty.
                            _MeasurementLimit = _ConfigManager.RetrieveStaticTrendingDefaultSetting(this.GeneralSettings, SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent);
                            if (_MeasurementLimit != string.Empty)
                            {
                                _LayerData = _DataAccess.GetGraphLayerData(_MeasureNode.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(_MeasureNode.NodeID), MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.From_Event, _ConfigManager.RetrieveStaticTrendingDefaultSetting(this.GeneralSettings, SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent));
                            }
                        }
                    }
                }
            }

            // The row count check matters: Max and Min over zero rows give DBNull, which
            // Convert.ToDateTime cannot turn into a date. An empty table is still returned and can
            // still produce curves with no points.
            if (_LayerData != null && _LayerData.Rows.Count > 0)
            {
                // Compute evaluates the aggregate over every row of the table; the empty filter
                // string means no rows are excluded.
                DateTime _LayerMaxDate = Convert.ToDateTime(_LayerData.Compute("Max(MeasureDate)", ""));
                DateTime _LayerMinDate = Convert.ToDateTime(_LayerData.Compute("Min(MeasureDate)", ""));
                // Widen only. A stored maximum of day 9 and a layer maximum of day 7 leave day 9
                // in place.
                if (_LayerMaxDate > _MaxDate)
                    _MaxDate = _LayerMaxDate;
                if (_LayerMinDate < _MinDate)
                    _MinDate = _LayerMinDate;
            }
            // The caller gets the table even when it has no rows.
            return _LayerData;
        }
        #endregion

        #region Create
        /// <summary>
        /// Tests to see if the measurement nodes are valid.
        /// </summary>
        /// <returns></returns>
        public bool VerifyMeasurementNodes()
        {
            try
            {
                // Returns false only for problems with the main node: it has no ID, it is not in
                // the database, or it has no measurements. Missing overlay nodes are logged and
                // removed, but the result stays true.
                bool bSuccess = true;

                // This local NodeBusinessLogic hides the _NodeManager field for the rest of the
                // method.
                UltraWave_Suite.Node.NodeBusinessLogic _NodeManager = new UltraWave_Suite.Node.NodeBusinessLogic();
                // The checks run in order and stop at the first failure: missing ID, then missing
                // node, then no measurements.
                if (!this.MainCategory.NodeID.HasValue)
                {
                    Log.Instance.LogMsg("No measurement node id to show the graph. id is null.", Log.Level.Error);
                    bSuccess = false;
                }
                else if (_NodeManager.RetrieveNode(Convert.ToInt32(this.MainCategory.NodeID)) == null)
                {
                    Log.Instance.LogMsg("No measurement node found in the database to show the graph.", Log.Level.Error);
                    bSuccess = false;
                }
                else
                {
                    // Bound to the main node ID; its IsMeasurementAvailable answer decides the
                    // third check.
                    UltraWave_Suite.Measurement.MeasurementBusinessLogic _MeasureManager = new UltraWave_Suite.Measurement.MeasurementBusinessLogic(Convert.ToInt32(this.MainCategory.NodeID));
                    if (!_MeasureManager.IsMeasurementAvailable())
                    {
                        Log.Instance.LogMsg("No measurements under main measurement node to show the graph.", Log.Level.Error);
                        bSuccess = false;
                    }
                    else
                    {
                        //check the overlays
                        List<Node.MeasurementNode> _removelst = new List<UltraWave_Suite.Node.MeasurementNode>();
                        // Overlay nodes missing from the database are gathered during the loop and
                        // removed after it. This way the removal never shifts the indices still
                        // being walked.
                        for (int i = 0; i < OverlayCategoryList.Count; i++)
                        {
                            // Overlays are checked only after all three main-node checks pass, so
                            // a failing main node leaves the overlay list as it was.
                            if (_NodeManager.RetrieveNode(Convert.ToInt32(OverlayCategoryList[i].NodeID)) == null)
                            {
                                Log.Instance.LogMsg("overlay measurement node not found in the database." + OverlayCategoryList[i].NodeID + " - " + OverlayCategoryList[i].NodeName, Log.Level.Error);
                                _removelst.Add(OverlayCategoryList[i]);
                            }
                        }
                        // Matching goes through List.Contains, so every entry equal to a gathered
                        // node is removed, duplicates included.
                        OverlayCategoryList.RemoveAll(mnode => _removelst.Contains(mnode));
                    }
                }
                // Still true when every overlay was removed; the caller then gets a graph of the
                // main node alone.
                return bSuccess;
            }
            catch (Exception ex)
            {
                // Any failure, including a null MainCategory, comes out as GARRALIAException. It
                // carries only the message text plus the class and method names.
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "VerifyMeasurementNodes()");
            }
        }

        /// <summary>
        /// Builds main-graph curves for the main node's sensor group, then overlay curves, then
        /// pads all of them. Curves are appended to _CurveList and nothing here clears it, so two
        /// calls without clearing add two sets of curves. The indicator matters only when
        /// initialLoad is false.
        /// </summary>
        public void LoadGraph(bool IsXAxisSynchronized, bool initialLoad,                Alarm.AlarmBusinessLogic.FieldsOnTrigger? indicator)
        {
            // First set to the general settings, then to the main-graph settings further down.
            // Every main visibility read uses the main-graph list.
            List<SystemConfig.SysConfig> _SettingsList = null;
            // This local manager hides the field of the same name within LoadGraph.
            SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
            string _LayerDescription = string.Empty;
            // Stored before any curve is built, because each layer method reads
            // _IsXAxisSynchronized to decide whether to add its own key suffix.
            this._IsXAxisSynchronized = IsXAxisSynchronized;

            // On a reload, flips the stored visibility of the curve the indicator names. This
            // happens before the curves are rebuilt below, so the new state applies in this same
            // call. A null indicator, or a value not listed, leaves every flag unchanged.
            if (!initialLoad)
            {
                if (indicator != null)
                {
                    // Each FieldsOnTrigger member maps to one m_ flag, for example RMSAcceleration
                    // to the acceleration RMS flag and Dry to the dry-temperature flag. A flip is
                    // not written back to the settings, so the next initial load restores the
                    // saved state.
                    switch (indicator.Value)
                    {
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                            m_USRMS_Curve_Visible = !m_USRMS_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                            m_USMaxRMS_Curve_Visible = !m_USMaxRMS_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                            m_USPeak_Curve_Visible = !m_USPeak_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                            // The trigger name here is USCrestFactor, while the matching
                            // prior-alarm string further down is "USCrest".
                            m_USCrest_Curve_Visible = !m_USCrest_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration:
                            m_VibAccRMS_Curve_Visible = !m_VibAccRMS_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration:
                            m_VibAccPeak_Curve_Visible = !m_VibAccPeak_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration:
                            m_VibAccCrest_Curve_Visible = !m_VibAccCrest_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed:
                            m_VibVeloRMS_Curve_Visible = !m_VibVeloRMS_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry:
                            m_HumDryTemp_Curve_Visible = !m_HumDryTemp_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity:
                            m_HumRel_Curve_Visible = !m_HumRel_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.Temperature:
                            m_Temperature_Curve_Visible = !m_Temperature_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RPM:
                            m_RPM_Curve_Visible = !m_RPM_Curve_Visible;
                            break;
                        case UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.MFL:
                            m_MFL_Curve_Visible = !m_MFL_Curve_Visible;
                            break;
                        default: break;
                    }
                }
            }
            
                // Only the background-colour read uses the general settings.
                _SettingsList = _GeneralSettings;

                Color _BackGroundColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingDefaultSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.BackGroundColor));

                // From here on _SettingsList holds the main-graph settings. Both show values and
                // every main visibility read come from it.
                _SettingsList = _GraphSettings;
                //get whether the default graph has alarms and events shown
                _ShowMainLayerAlarms = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowAlarms)));
                // Graph settings hold integer text: "0" becomes false and any other integer
                // becomes true. Unlike the curve visibility reads, these two conversions are not
                // guarded, so a non-integer value makes LoadGraph throw.
                _ShowMainLayerEvents = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowEvents)));
                // Prior-alarm display is on exactly when the X axis is not synchronised.
                _ShowPriorAlarm = !IsXAxisSynchronized; 
                // KeyID is the main node ID as text. Every main-curve axis key starts from it, and
                // the overlays use it as their base key when unsynchronised.
                string KeyID = MainCategory.NodeID.ToString();
                // Each curve branch sets _Key again from KeyID, so no suffix carries over from one
                // curve to the next.
                string _Key = string.Empty;
                
                // This is the same list as _SettingsList at this point: the main-graph settings.
                List<SystemConfig.SysConfig> _GraphConfig = RetrieveGraphSettings(LayerTypes.MainGraph);
                // A null table means no limit setting was found. That skips every main curve, and
                // also the overlays and the padding, because both calls sit inside this block.
                DataTable _GraphLayerData = RetrieveGraphLayerData(LayerTypes.MainGraph);
                // The sensor-group blocks below create new Curve objects on every call. Only the
                // m_ flags carry state from earlier loads.
                if (_GraphLayerData != null)
                {

                    // Ultrasound_Basic counts here only when the sensor is not LubeSense.
                    // Ultrasound and acoustic groups share the four ultrasound curves. A node has
                    // a single SensorGroupType, so at most one of the group blocks below runs.
                    if ((MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic && !MainCategory.CategoryDetail.CategorySensor.IsLubeSense) ||
                    MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended ||
                    MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                    MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Extended)
                    {
                        // Every main curve follows the same visibility pattern. An initial load
                        // reads the setting and copies it into the matching m_ flag; a reload
                        // reuses the flag. A setting that cannot be converted leaves the curve
                        // visible. On that path the m_ flag is not written and keeps its earlier
                        // value, which is false before any successful read.
                        Curve _CurveUSRMS = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                        // Both the setting read and the conversion sit inside the try. The reload
                        // branch only copies a bool and cannot fail.
                        try
                        {
                            if (initialLoad)
                            {
                                // Example: stored text "1" gives 1 and then true, and "0" gives
                                // false. "yes" throws FormatException, so the catch below makes
                                // the curve visible.
                                _CurveUSRMS.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRMSAxis)));
                                m_USRMS_Curve_Visible = _CurveUSRMS.Visible;
                            }
                            else
                            {
                                _CurveUSRMS.Visible = m_USRMS_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveUSRMS.Visible = true;
                        }

                        // The USMaxRMS curve follows the same initial-or-reload rule and reads
                        // ShowUSMaxRMSAxis.
                        Curve _CurveUSMaxRMS = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger. USMaxRMS);
                        try
                        {
                            if (initialLoad)
                            {
                                _CurveUSMaxRMS.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSMaxRMSAxis)));
                                m_USMaxRMS_Curve_Visible = _CurveUSMaxRMS.Visible;
                            }
                            else
                            {
                                _CurveUSMaxRMS.Visible = m_USMaxRMS_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveUSMaxRMS.Visible = true;
                        }

                        Curve _CurveUSPeak = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger. USPeak);
                        try
                        {
                            if(initialLoad)
                            {
                                // The USPeak curve's visibility comes from the ShowUSRealPeakAxis
                                // setting.
                                _CurveUSPeak.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRealPeakAxis)));
                                m_USPeak_Curve_Visible = _CurveUSPeak.Visible;
                            }
                            else
                            {
                                _CurveUSPeak.Visible = m_USPeak_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveUSPeak.Visible = true;
                        }

                        Curve _CurveUSCrest = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                        try
                        {
                            if(initialLoad)
                            {
                            // The crest curve's visibility comes from ShowUSCrestFacAxis.
                            _CurveUSCrest.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSCrestFacAxis)));
                            m_USCrest_Curve_Visible = _CurveUSCrest.Visible;
                        }else{
                            _CurveUSCrest.Visible = m_USCrest_Curve_Visible;
                        }
                        }
                        catch (Exception)
                        {
                            _CurveUSCrest.Visible = true;
                        }

                        // The curve named by _PriorAlarmCurve is added first, whenever its column
                        // exists and whatever its Visible flag. The remaining curves need both
                        // their column and Visible. With an empty value all four follow that
                        // second rule, in the order USRMS, USMaxRMS, USPeak, USCrestFactor. There
                        // is no default branch, so any other value adds no ultrasound curve.
                        switch (_PriorAlarmCurve)
                        {
                            // USRMS goes first and skips the Visible check. The other three follow
                            // in the default order, and each needs Visible.
                            case "USRMS":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()))
                                {
                                    // Worked key for node ID 42. Unsynchronised, "42" becomes
                                    // "unit-42-USRMS" inside the layer method. Synchronised,
                                    // "42-USRMS" becomes "unit-42-USRMS" too, because the layer
                                    // method then skips its own suffix.
                                    _Key = KeyID;
                                    // Synchronised example: KeyID "42" becomes "42-USRMS" here.
                                    if(IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USRMS";
                                    // Appending now puts the USRMS curve ahead of the rest of its
                                    // group in _CurveList.
                                    AddMainUSRMSLayer(_CurveUSRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()) && _CurveUSMaxRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USMaxRMS";
                                    AddMainUSMaxRMSLayer(_CurveUSMaxRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()) && _CurveUSPeak.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USPeak";
                                    AddMainUSPeakLayer(_CurveUSPeak, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()) && _CurveUSCrest.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USCrestFactor";
                                    AddMainUSCrestLayer(_CurveUSCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                            // USMaxRMS goes first. USPeak, USRMS and USCrestFactor follow, each
                            // needing Visible.
                            case "USMaxRMS":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USMaxRMS";
                                    // Synchronised, "42-USMaxRMS" reaches the layer method, which
                                    // prefixes the unit and adds no suffix of its own.
                                    AddMainUSMaxRMSLayer(_CurveUSMaxRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()) && _CurveUSPeak.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USPeak";
                                    AddMainUSPeakLayer(_CurveUSPeak, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()) && _CurveUSRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USRMS";
                                    AddMainUSRMSLayer(_CurveUSRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()) && _CurveUSCrest.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USCrestFactor";
                                    AddMainUSCrestLayer(_CurveUSCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                            // USPeak goes first. USRMS, USMaxRMS and USCrestFactor follow.
                            case "USPeak":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USPeak";
                                    AddMainUSPeakLayer(_CurveUSPeak, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()) && _CurveUSRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USRMS";
                                    AddMainUSRMSLayer(_CurveUSRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()) && _CurveUSMaxRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USMaxRMS";
                                    AddMainUSMaxRMSLayer(_CurveUSMaxRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()) && _CurveUSCrest.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USCrestFactor";
                                    AddMainUSCrestLayer(_CurveUSCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                            // The prior string is "USCrest", although the column and trigger use
                            // the USCrestFactor form. USRMS, USMaxRMS and USPeak follow.
                            case "USCrest":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USCrestFactor";
                                    // Either mode ends with the suffix "USCrestFactor" for the
                                    // main crest curve: "42-USCrestFactor" synchronised, or "42"
                                    // plus the layer method's "-USCrestFactor".
                                    AddMainUSCrestLayer(_CurveUSCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()) && _CurveUSRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USRMS";
                                    AddMainUSRMSLayer(_CurveUSRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()) && _CurveUSMaxRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USMaxRMS";
                                    AddMainUSMaxRMSLayer(_CurveUSMaxRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()) && _CurveUSPeak.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USPeak";
                                    AddMainUSPeakLayer(_CurveUSPeak, _Key, _GraphLayerData, _GraphConfig);
                                }
                                break;
                            case "":
                                // Here even the first curve needs Visible, unlike in the
                                // prior-alarm cases.
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()) && _CurveUSRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USRMS";
                                    AddMainUSRMSLayer(_CurveUSRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()) && _CurveUSMaxRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USMaxRMS";
                                    AddMainUSMaxRMSLayer(_CurveUSMaxRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()) && _CurveUSPeak.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USPeak";
                                    AddMainUSPeakLayer(_CurveUSPeak, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()) && _CurveUSCrest.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "USCrestFactor";
                                    AddMainUSCrestLayer(_CurveUSCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                        }

                    }

                    // For the vibration curves, the synchronised suffixes ("RMSAcc", "RMSSpeed",
                    // "PeakAcc", "CrestAcc") differ from the ones the layer methods add when
                    // unsynchronised. The same curve therefore gets a different axis key in each
                    // mode, for example "unit-42-RMSAcc" against "unit-42-RMSAcceleration".
                    if (MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                       MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        // Acceleration RMS reads ShowVibAccRMSAxis on an initial load.
                        Curve _CurveVibAccRMS = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                        try
                        {
                            if(initialLoad)
                            {
                                _CurveVibAccRMS.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibAccRMSAxis)));
                                m_VibAccRMS_Curve_Visible = _CurveVibAccRMS.Visible;
                            }
                            else
                            {
                                _CurveVibAccRMS.Visible = m_VibAccRMS_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveVibAccRMS.Visible = true;
                        }

                        // Peak acceleration reads ShowVibPeakAxis.
                        Curve _CurveVibAccPeak = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);
                        try
                        {
                            if(initialLoad)
                            {
                                _CurveVibAccPeak.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibPeakAxis)));
                                m_VibAccPeak_Curve_Visible = _CurveVibAccPeak.Visible;
                            }
                            else
                            {
                                _CurveVibAccPeak.Visible = m_VibAccPeak_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveVibAccPeak.Visible = true;
                        }

                        // Acceleration crest factor reads ShowVibCrestFacAxis.
                        Curve _CurveVibAccCrest = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);
                        try
                        {
                            if(initialLoad)
                            {
                                _CurveVibAccCrest.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibCrestFacAxis)));
                                m_VibAccCrest_Curve_Visible = _CurveVibAccCrest.Visible;
                            }
                            else
                            {
                                _CurveVibAccCrest.Visible = m_VibAccCrest_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveVibAccCrest.Visible = true;
                        }

                        // Velocity RMS reads ShowVibVeloRMSAxis.
                        Curve _CurveVibVeloRMS = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                        try
                        {
                            if(initialLoad)
                            {
                                _CurveVibVeloRMS.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibVeloRMSAxis)));
                                m_VibVeloRMS_Curve_Visible = _CurveVibVeloRMS.Visible;
                            }
                            else
                            {
                                _CurveVibVeloRMS.Visible = m_VibVeloRMS_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveVibVeloRMS.Visible = true;
                        }

                        // Same prior-curve rule as the ultrasound switch, keyed on "VibAccRMS",
                        // "VibVeloRMS", "VibAccPeak" and "VibAccCrest". The empty-string order is
                        // acceleration RMS, velocity RMS, peak, crest. Any other value adds no
                        // vibration curve.
                        switch (_PriorAlarmCurve)
                        {
                            // Acceleration RMS goes first without the Visible check. Velocity RMS,
                            // peak and crest follow.
                            case "VibAccRMS":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSAcc";
                                    // Synchronised example: "42-RMSAcc" reaches
                                    // AddMainVibAccRMSLayer, which prefixes the acceleration unit
                                    // and adds no suffix.
                                    AddMainVibAccRMSLayer(_CurveVibAccRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()) && _CurveVibVeloRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSSpeed";
                                    AddMainVibVeloRMSLayer(_CurveVibVeloRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()) && _CurveVibAccPeak.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "PeakAcc";
                                    AddMainVibAccPeakLayer(_CurveVibAccPeak, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()) && _CurveVibAccCrest.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "CrestAcc";
                                    AddMainVibAccCrestLayer(_CurveVibAccCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                            // Velocity RMS goes first. Peak, acceleration RMS and crest follow.
                            case "VibVeloRMS":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSSpeed";
                                    // The velocity suffix is "RMSSpeed" in both modes, so this
                                    // curve's key does not change when synchronisation is
                                    // switched.
                                    AddMainVibVeloRMSLayer(_CurveVibVeloRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()) && _CurveVibAccPeak.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "PeakAcc";
                                    AddMainVibAccPeakLayer(_CurveVibAccPeak, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()) && _CurveVibAccRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSAcc";
                                    AddMainVibAccRMSLayer(_CurveVibAccRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()) && _CurveVibAccCrest.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "CrestAcc";
                                    AddMainVibAccCrestLayer(_CurveVibAccCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                            // Peak goes first. Acceleration RMS, velocity RMS and crest follow.
                            case "VibAccPeak":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "PeakAcc";
                                    AddMainVibAccPeakLayer(_CurveVibAccPeak, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()) && _CurveVibAccRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSAcc";
                                    AddMainVibAccRMSLayer(_CurveVibAccRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()) && _CurveVibVeloRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSSpeed";
                                    AddMainVibVeloRMSLayer(_CurveVibVeloRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()) && _CurveVibAccCrest.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "CrestAcc";
                                    AddMainVibAccCrestLayer(_CurveVibAccCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                            // The prior string is "VibAccCrest", shorter than the
                            // VibAccCrestFactor column name. Acceleration RMS, velocity RMS and
                            // peak follow.
                            case "VibAccCrest":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "CrestAcc";
                                    AddMainVibAccCrestLayer(_CurveVibAccCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()) && _CurveVibAccRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSAcc";
                                    AddMainVibAccRMSLayer(_CurveVibAccRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()) && _CurveVibVeloRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSSpeed";
                                    AddMainVibVeloRMSLayer(_CurveVibVeloRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()) && _CurveVibAccPeak.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "PeakAcc";
                                    AddMainVibAccPeakLayer(_CurveVibAccPeak, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                            case "":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()) && _CurveVibAccRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSAcc";
                                    AddMainVibAccRMSLayer(_CurveVibAccRMS, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()) && _CurveVibVeloRMS.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RMSSpeed";
                                    AddMainVibVeloRMSLayer(_CurveVibVeloRMS, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()) && _CurveVibAccPeak.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "PeakAcc";
                                    AddMainVibAccPeakLayer(_CurveVibAccPeak, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()) && _CurveVibAccCrest.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "CrestAcc";
                                    AddMainVibAccCrestLayer(_CurveVibAccCrest, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                        }

                    }

                    // A humidity sensor gives two curves, dry temperature and relative humidity,
                    // keyed "Dry" and "RelHum" when synchronised.
                    if (MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                    {
                        // Dry temperature reads ShowHumidityDryTempValueAxis.
                        Curve _CurveHumDryTemp = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry);
                        try
                        {
                            if(initialLoad)
                            {
                                _CurveHumDryTemp.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis)));
                                m_HumDryTemp_Curve_Visible = _CurveHumDryTemp.Visible;
                            }
                            else
                            {
                                _CurveHumDryTemp.Visible = m_HumDryTemp_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveHumDryTemp.Visible = true;
                        }

                        // Relative humidity reads ShowHumidityRelValueAxis.
                        Curve _CurveHumRel = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);
                        try
                        {
                            if(initialLoad)
                            {
                                _CurveHumRel.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityRelValueAxis)));
                                m_HumRel_Curve_Visible = _CurveHumRel.Visible;
                            }
                            else
                            {
                                _CurveHumRel.Visible = m_HumRel_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveHumRel.Visible = true;
                        }

                        // Prior-curve strings here are "HumDryTemp" and "HumRel". No default
                        // branch: any other value adds neither humidity curve.
                        switch (_PriorAlarmCurve)
                        {
                            // Dry temperature goes first without the Visible check; relative
                            // humidity follows only if visible.
                            case "HumDryTemp":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.HumidityDryTemp.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "Dry";
                                    AddMainHumidityDryTempLayer(_CurveHumDryTemp, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.HumidityRel.ToString()) && _CurveHumRel.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RelHum";

                                    // Synchronised, "42-RelHum" reaches the layer method.
                                    // Unsynchronised, the method adds "-RelativeHumidity" instead,
                                    // so the two modes give different keys.
                                    AddMainHumidityRelLayer(_CurveHumRel, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                            // Relative humidity goes first; dry temperature follows only if
                            // visible.
                            case "HumRel":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.HumidityRel.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RelHum";

                                    AddMainHumidityRelLayer(_CurveHumRel, _Key, _GraphLayerData, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.HumidityDryTemp.ToString()) && _CurveHumDryTemp.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "Dry";
                                    AddMainHumidityDryTempLayer(_CurveHumDryTemp, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                break;
                            // Default order: dry temperature, then relative humidity.
                            case "":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.HumidityDryTemp.ToString()) && _CurveHumDryTemp.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "Dry";
                                    AddMainHumidityDryTempLayer(_CurveHumDryTemp, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.HumidityRel.ToString()) && _CurveHumRel.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RelHum";
                                    AddMainHumidityRelLayer(_CurveHumRel, _Key, _GraphLayerData, _GraphConfig);

                                }
                                break;
                        }
                    }

                    // Tempreture is the enum member's own spelling.
                    if (MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        // Temperature reads ShowTempValueAxis.
                        Curve _CurveTemp = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.Temperature);
                        try
                        {
                            if(initialLoad)
                            {
                                _CurveTemp.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowTempValueAxis)));
                                m_Temperature_Curve_Visible = _CurveTemp.Visible;
                            }
                            else
                            {
                                _CurveTemp.Visible = m_Temperature_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveTemp.Visible = true;
                        }

                        // With a single curve, the prior-alarm case only drops the Visible check.
                        // Any value other than "Temp" or an empty string adds nothing.
                        switch (_PriorAlarmCurve)
                        {
                            case "Temp":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.TemperatureValue.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "Temperature";
                                    // Both modes end with the suffix "Temperature", so the key is
                                    // the same whether or not the axis is synchronised.
                                    AddMainTemperatureLayer(_CurveTemp, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                break;
                            case "":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.TemperatureValue.ToString()) && _CurveTemp.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "Temperature";
                                    AddMainTemperatureLayer(_CurveTemp, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                break;
                        }
                    }

                    if (MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM)
                    {
                        // RPM reads ShowRPMValueAxis.
                        Curve _CurveRPM = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RPM);
                        try
                        {
                            if (initialLoad)
                            {
                                _CurveRPM.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowRPMValueAxis)));
                                m_RPM_Curve_Visible = _CurveRPM.Visible;
                            }
                            else
                            {
                                _CurveRPM.Visible = m_RPM_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveRPM.Visible = true;
                        }

                        // Same single-curve rule: "RPM" adds the curve whatever its visibility, an
                        // empty string needs Visible, and anything else adds nothing.
                        switch (_PriorAlarmCurve)
                        {
                            case "RPM":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.RPMValue.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RPM";
                                    AddMainRPMLayer(_CurveRPM, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                break;
                            case "":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.RPMValue.ToString()) && _CurveRPM.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "RPM";
                                    AddMainRPMLayer(_CurveRPM, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                break;
                        }

                    }

                    // A main node in none of the listed groups, including an Ultrasound_Basic
                    // sensor flagged as LubeSense, gets no main curves. Overlays and padding below
                    // still run.
                    if (MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
                    {
                        // Mass flow reads ShowMFLValueAxis.
                        Curve _CurveMFL = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.MFL);
                        try
                        {
                            if (initialLoad)
                            {
                                _CurveMFL.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowMFLValueAxis)));
                                m_MFL_Curve_Visible = _CurveMFL.Visible;
                            }
                            else
                            {
                                _CurveMFL.Visible = m_MFL_Curve_Visible;
                            }
                        }
                        catch (Exception)
                        {
                            _CurveMFL.Visible = true;
                        }
                        // Same single-curve rule for mass flow, keyed on "MFL".
                        switch (_PriorAlarmCurve)
                        {
                            case "MFL":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.MFLValue.ToString()))
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "MFL";
                                    AddMainMFLLayer(_CurveMFL, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                break;
                            case "":
                                if (_GraphLayerData.Columns.Contains(LayerDataColumns.MFLValue.ToString()) && _CurveMFL.Visible)
                                {
                                    _Key = KeyID;
                                    if (IsXAxisSynchronized)
                                        _Key = KeyID + "-" + "MFL";
                                    AddMainMFLLayer(_CurveMFL, _Key, _GraphLayerData, MainCategory.IsUltraSonic, _GraphConfig);

                                }
                                break;
                        }

                    }

                    // Overlays are built after the main curves, so their curves come later in
                    // _CurveList. KeyID is passed as their base key.
                    CreateOverlay(KeyID);
                    // Padding runs last so that it covers overlay curves as well.
                    MakeCurvePointsListSameSize();
                }
           
        }

        /// <summary>
        /// Pads every curve's XData and YData with -999 up to the longest list, so all curves hand
        /// the chart arrays of equal length. Example: curves with 5 and 3 points give m_maxSize 5,
        /// and the second curve gets two -999 entries in X and two in Y. Padding only appends;
        /// points are not sorted or lined up by time.
        /// </summary>
        private void MakeCurvePointsListSameSize()
        {
           // Reset before measuring, so each call starts over. With no curves it stays 0 and
           // nothing is padded.
           m_maxSize = 0;


           // First pass: find the longest X or Y list over every curve.
           for (int i = 0; i < this._CurveList.Count; i++)
            {
                // X and Y counts are both checked. The layer methods add X and Y in pairs, so they
                // normally agree.
                if (_CurveList[i].XData.Count > m_maxSize)
                    m_maxSize = _CurveList[i].XData.Count;
                if (_CurveList[i].YData.Count > m_maxSize)
                    m_maxSize = _CurveList[i].YData.Count;
            }

           // Second pass: append padding only where a list is shorter. Curves already at m_maxSize
           // are left as they are.
           for (int i = 0; i < this._CurveList.Count; i++)
           {
               if (_CurveList[i].XData.Count < m_maxSize)
               {
                   // Example: 3 X values against m_maxSize 5 runs j over 3 and 4, adding exactly
                   // two entries.
                   for (int j = _CurveList[i].XData.Count; j < m_maxSize; j++ )
                   {
                       // X values are doubles, so the padding is -999.0. The Y padding below is
                       // -999.0F because Y values are stored as floats.
                       _CurveList[i].XData.Add(-999.0);
                   }
               }
               // Y is checked separately from X, so a curve whose two lists differ in length still
               // ends with both at m_maxSize.
               if (_CurveList[i].YData.Count < m_maxSize)
               {
                   for (int j = _CurveList[i].YData.Count; j < m_maxSize; j++)
                   {
                       _CurveList[i].YData.Add(-999.0F);
                   }
               }
           }
        }
        #region Create Overlay Curves
        /// <summary>
        /// Builds the curves for each overlay node in list order. Visibility always comes from that
        /// overlay's own settings; the m_ toggles and the indicator play no part. Any failure stops
        /// all remaining overlays and is rethrown as GARRALIAException.
        /// </summary>
        private void CreateOverlay(string paneKey)
        {
            try
            {
                // This local manager hides the field of the same name.
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                // i is both the list index and the settings slot. Removing an overlay therefore
                // moves every later overlay onto the previous slot's settings.
                for (int i = 0; i < _OverlayCategoryList.Count; i++)
                {
                    List<SystemConfig.SysConfig> _SettingsList = null;
                    // Kept for its sensor group and node ID, which the key building and the
                    // overlay layer methods read.
                    Node.MeasurementNode _ChildNode = _OverlayCategoryList[i];
                    DataTable _OverlayLayerData = null;

                    // Only positions 0 to 2 are mapped. Any later entry keeps null settings and a
                    // null table, so no curves are built for it.
                    switch (i)
                    {
                        case 0:
                            _SettingsList = _OverlayOneSettings;
                            // RetrieveGraphLayerData fetches entry 0 again, the same node as
                            // _ChildNode, and widens the shared date range with its dates.
                            _OverlayLayerData = RetrieveGraphLayerData(LayerTypes.First_Overlay);
                            break;

                        case 1:
                            _SettingsList = _OverlayTwoSettings;
                            // Entry 1 paired with the second settings slot.
                            _OverlayLayerData = RetrieveGraphLayerData(LayerTypes.Second_Overlay);
                            break;

                        case 2:
                            _SettingsList = _OverlayThreeSettings;
                            // Entry 2 paired with the third settings slot.
                            _OverlayLayerData = RetrieveGraphLayerData(LayerTypes.Third_Overlay);
                            break;
                    }

                    // These flags are overwritten for each overlay, so after the loop they hold
                    // the last overlay's values. The conversion is not guarded: a non-integer
                    // setting throws and ends overlay creation.
                    _ShowOverlayAlarms = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms)));
                    _ShowOverlayEvents = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents)));
                    // The key starts again from the main node ID for each overlay. When
                    // unsynchronised it stays that way, so an overlay curve differs from a main
                    // curve only by unit prefix and metric suffix. An overlay with the same unit
                    // and metric as a main curve therefore gets the same axis key, for example
                    // "unit-42-USRMS".
                    String key = paneKey;
                    // A null table skips every curve for this overlay, and the loop moves on to
                    // the next one.
                    if (_OverlayLayerData != null)
                    {
                        // Same group test as the main graph, applied to the overlay node's own
                        // sensor, which may belong to a different group from the main node.
                        if ((_ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic && !_ChildNode.CategoryDetail.CategorySensor.IsLubeSense) || 
                            _ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended || 
                            _ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic || 
                            _ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Extended)
                        {
                            // Overlay visibility comes from one conversion per curve. A value that
                            // cannot be converted leaves the curve visible.
                            Curve _USRMSCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                            try
                            {
                                // Read from this overlay's settings on every call, initial load or
                                // not.
                                _USRMSCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis)));
                            }
                            catch (Exception)
                            {
                                _USRMSCurve.Visible = true;
                            }

                            Curve _USMaxRMSCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                            try
                            {
                                _USMaxRMSCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis)));
                            }
                            catch (Exception)
                            {
                                _USMaxRMSCurve.Visible = true;
                            }

                            Curve _USRealPeakCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                            try
                            {
                                _USRealPeakCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis)));
                            }
                            catch (Exception)
                            {
                                _USRealPeakCurve.Visible = true;
                            }

                            Curve _USCrestFactorCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                            try
                            {
                                _USCrestFactorCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis)));
                            }
                            catch (Exception)
                            {
                                _USCrestFactorCurve.Visible = true;
                            }
                            
                            // Same prior-curve rule as the main graph: the named curve is added
                            // whenever its column exists, the rest need Visible too. Unlike the
                            // main graph, a default branch handles the empty string and any
                            // unmatched value.
                            switch (_PriorAlarmCurve)
                            {
                                // USRMS goes first without the Visible check. USMaxRMS, USPeak and
                                // USCrestFactor follow.
                                case "USRMS":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()))
                                    {

                                        // When synchronised, the key switches to the overlay's own
                                        // node ID, for example child 57 gives "57-USRMS". The
                                        // overlay crest suffix is "USCrest", while the main graph
                                        // uses "USCrestFactor".
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USRMS";
                                        // Unsynchronised, key is still the main node ID, so the
                                        // layer method builds unit plus "-42-USRMS".
                                        AddOverlayUSRMSLayer(_USRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()) && _USMaxRMSCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(_USMaxRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()) && _USRealPeakCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(_USRealPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()) && _USCrestFactorCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(_USCrestFactorCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                                // USMaxRMS goes first. USPeak, USRMS and USCrestFactor follow.
                                case "USMaxRMS":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()))
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(_USMaxRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()) && _USRealPeakCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(_USRealPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()) && _USRMSCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USRMS";
                                        AddOverlayUSRMSLayer(_USRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()) && _USCrestFactorCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(_USCrestFactorCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                                // USPeak goes first. USRMS, USMaxRMS and USCrestFactor follow.
                                case "USPeak":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(_USRealPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()) && _USRMSCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USRMS";
                                        AddOverlayUSRMSLayer(_USRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()) && _USMaxRMSCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(_USMaxRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()) && _USCrestFactorCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(_USCrestFactorCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                                // The crest curve goes first. USRMS, USMaxRMS and USPeak follow.
                                case "USCrest":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()))
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(_USCrestFactorCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()) && _USRMSCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USRMS";
                                        AddOverlayUSRMSLayer(_USRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()) && _USMaxRMSCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(_USMaxRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()) && _USRealPeakCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(_USRealPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                                // Also taken for a prior string that names a curve of another
                                // group, such as "RPM". An ultrasound overlay therefore still gets
                                // its visible curves when the prior curve belongs elsewhere.
                                default:
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USRMS.ToString()) && _USRMSCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USRMS";
                                        AddOverlayUSRMSLayer(_USRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USMaxRMS.ToString()) && _USMaxRMSCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(_USMaxRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USPeak.ToString()) && _USRealPeakCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(_USRealPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.USCrestFactor.ToString()) && _USCrestFactorCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(_USCrestFactorCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                            }

                        }

                        // Accelerometer overlays use the same four suffixes as the main graph when
                        // synchronised: RMSAcc, RMSSpeed, PeakAcc, CrestAcc.
                        if (_ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                            _ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                        {
                            Curve _VibAccRMSCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                            try
                            {
                                // Reads ShowVibAccRMSAxis from this overlay's settings.
                                _VibAccRMSCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis)));
                            }
                            catch (Exception)
                            {
                                _VibAccRMSCurve.Visible = true;
                            }

                            Curve _VibAccPeakCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);
                            try
                            {
                                _VibAccPeakCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis)));
                            }
                            catch (Exception)
                            {
                                _VibAccPeakCurve.Visible = true;
                            }

                            Curve _VibAccCrestCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);
                            try
                            {
                                _VibAccCrestCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList,SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis)));
                            }
                            catch (Exception)
                            {
                                _VibAccCrestCurve.Visible = true;
                            }

                            Curve _VibVeloRMSCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                            try
                            {
                                _VibVeloRMSCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis)));
                            }
                            catch (Exception)
                            {
                                _VibVeloRMSCurve.Visible = true;
                            }

                            // Default branch order: acceleration RMS, velocity RMS, peak, crest.
                            switch (_PriorAlarmCurve)
                            {
                                // Acceleration RMS goes first. Velocity RMS, peak and crest
                                // follow.
                                case "VibAccRMS":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSAcc";
                                        // Synchronised example for child node 57: the key is
                                        // "57-RMSAcc" here, and the layer method then puts the
                                        // unit in front.
                                        AddOverlayVibAccRMSLayer(_VibAccRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()) && _VibVeloRMSCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(_VibVeloRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()) && _VibAccPeakCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(_VibAccPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()) && _VibAccCrestCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(_VibAccCrestCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    break;
                                // Velocity RMS goes first. Peak, acceleration RMS and crest
                                // follow.
                                case "VibVeloRMS":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(_VibVeloRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()) && _VibAccPeakCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(_VibAccPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()) && _VibAccRMSCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSAcc";
                                        AddOverlayVibAccRMSLayer(_VibAccRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()) && _VibAccCrestCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(_VibAccCrestCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    break;
                                // Peak goes first. Acceleration RMS, velocity RMS and crest
                                // follow.
                                case "VibAccPeak":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(_VibAccPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()) && _VibAccRMSCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSAcc";
                                        AddOverlayVibAccRMSLayer(_VibAccRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()) && _VibVeloRMSCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(_VibVeloRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()) && _VibAccCrestCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(_VibAccCrestCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    break;
                                // Crest goes first. Acceleration RMS, velocity RMS and peak
                                // follow.
                                case "VibAccCrest":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(_VibAccCrestCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()) && _VibAccRMSCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSAcc";
                                        AddOverlayVibAccRMSLayer(_VibAccRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()) && _VibVeloRMSCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(_VibVeloRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()) && _VibAccPeakCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(_VibAccPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    break;
                                // The empty string and every unmatched name, ultrasound or
                                // otherwise, take this order.
                                default:
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccRMS.ToString()) && _VibAccRMSCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSAcc";
                                        AddOverlayVibAccRMSLayer(_VibAccRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibVeloRMS.ToString()) && _VibVeloRMSCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(_VibVeloRMSCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccPeak.ToString()) && _VibAccPeakCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(_VibAccPeakCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.VibAccCrestFactor.ToString()) && _VibAccCrestCurve.Visible)
                                    {
                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(_VibAccCrestCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    break;
                            }

                        }

                        // Humidity overlays add dry temperature and relative humidity, with the
                        // same prior-curve rule.
                        if (_ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                        {
                            Curve _HumDryTempCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry);
                            try
                            {
                                // Reads ShowHumidityDryTempValueAxis from this overlay's settings.
                                _HumDryTempCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis)));
                            }
                            catch (Exception)
                            {
                                _HumDryTempCurve.Visible = true;
                            }

                            Curve _HumRelCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);
                            try
                            {
                                _HumRelCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis)));
                            }
                            catch (Exception)
                            {
                                _HumRelCurve.Visible = true;
                            }

                            // "HumDryTemp" and "HumRel" each put their curve first. Any other
                            // value takes the default order.
                            switch (_PriorAlarmCurve)
                            {
                                case "HumDryTemp":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.HumidityDryTemp.ToString()))
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-Dry";
                                        AddOverlayHumidityDryTempLayer(_HumDryTempCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.HumidityRel.ToString()) && _HumRelCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RelHum";
                                        AddOverlayHumidityRelLayer(_HumRelCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                                case "HumRel":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.HumidityRel.ToString()))
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RelHum";
                                        AddOverlayHumidityRelLayer(_HumRelCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.HumidityDryTemp.ToString()) && _HumDryTempCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-Dry";
                                        AddOverlayHumidityDryTempLayer(_HumDryTempCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);

                                    }
                                    break;
                                default:
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.HumidityDryTemp.ToString()) && _HumDryTempCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-Dry";
                                        AddOverlayHumidityDryTempLayer(_HumDryTempCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.HumidityRel.ToString()) && _HumRelCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RelHum";
                                        AddOverlayHumidityRelLayer(_HumRelCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                            }
                        }

                        // Single temperature curve. Only "Temp" drops the Visible check.
                        if (_ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            Curve _TemperatureCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.Temperature);
                            try
                            {
                                // Reads ShowTempValueAxis from this overlay's settings.
                                _TemperatureCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis)));
                            }
                            catch (Exception)
                            {
                                _TemperatureCurve.Visible = true;
                            }

                            switch (_PriorAlarmCurve)
                            {
                                case "Temp":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.TemperatureValue.ToString()))
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-Temperature";
                                        AddOverlayTemperatureLayer(_TemperatureCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                                // Any value other than "Temp" requires Visible.
                                default:
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.TemperatureValue.ToString()) && _TemperatureCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-Temperature";
                                        AddOverlayTemperatureLayer(_TemperatureCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                            }
                        }

                        // Single RPM curve. Only "RPM" drops the Visible check.
                        if (_ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM)
                        {
                            Curve _RPMCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RPM);
                            try
                            {
                                // Reads ShowRPMValueAxis from this overlay's settings.
                                _RPMCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis)));
                            }
                            catch (Exception)
                            {
                                _RPMCurve.Visible = true;
                            }

                            switch (_PriorAlarmCurve)
                            {
                                case "RPM":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.RPMValue.ToString()))
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RPM";
                                        AddOverlayRPMLayer(_RPMCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                                // Any value other than "RPM" requires Visible.
                                default:
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.RPMValue.ToString()) && _RPMCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-RPM";
                                        AddOverlayRPMLayer(_RPMCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                            }

                        }

                        // Single mass-flow curve. Only "MFL" drops the Visible check.
                        if (_ChildNode.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
                        {
                            Curve _MFLCurve = new Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.MFL);
                            try
                            {
                                // Reads ShowMFLValueAxis from this overlay's settings.
                                _MFLCurve.Visible = Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis)));
                            }
                            catch (Exception)
                            {
                                _MFLCurve.Visible = true;
                            }
                            switch (_PriorAlarmCurve)
                            {
                                case "MFL":
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.MFLValue.ToString()))
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-MFL";
                                        AddOverlayMFLLayer(_MFLCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                                // Any value other than "MFL" requires Visible.
                                default:
                                    if (_OverlayLayerData.Columns.Contains(LayerDataColumns.MFLValue.ToString()) && _MFLCurve.Visible)
                                    {

                                        if (_IsXAxisSynchronized)
                                            key = _ChildNode.NodeID.ToString() + "-MFL";
                                        AddOverlayMFLLayer(_MFLCurve, key, _OverlayLayerData, _ChildNode, _SettingsList);
                                    }
                                    break;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
            	// Curves appended before the failure stay in _CurveList. LoadGraph never reaches
            	// the padding step, because this exception leaves it.
            	throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "CreateOverlay(string paneKey)");
            }
           
        }

        /// <summary>
        /// Adds one overlay USRMS curve with one point per row whose USRMS cell is non-empty. Other
        /// rows are skipped, so the curve can have fewer points than the table has rows. Reads the
        /// USRMS column without checking for it, so callers check Columns.Contains first.
        /// </summary>
        private void AddOverlayUSRMSLayer(UltraWave_Suite.CustomUIControls.StaticTrendPanel.Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                // This local manager hides the field and reads the overlay colour setting below.
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // The unit comes from the overlay node's own sensor group and is used whole, with
                // no split on '-'.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                // One pass over the rows in table order, so points keep the order in which the
                // table returns them.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // The -999.0 start value is replaced before any point is added; rows that are
                    // skipped add nothing.
                    double _Data = -999.0;
                    // A DBNull cell gives an empty string through ToString(), so null readings are
                    // skipped here rather than converted.
                    if (LayerData.Rows[i][LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USRMS.ToString()]);
                        // Formatting and parsing back drops any fraction of a second. Both steps
                        // use the current culture's month abbreviations. ToOADate then gives days
                        // since the OLE epoch, with the time of day as the fraction: 06:00 adds
                        // 0.25.
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();

                        string _Tag = string.Empty;
                        
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String1", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                     
                        // X and Y go in together, so both of this curve's lists grow by one each
                        // time.
                        curve.XData.Add(_Time);
                        // YData holds floats, which keep about 7 significant digits. For example,
                        // 123456.789 is stored as about 123456.79.
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example: unit "U" and key "42" unsynchronised give "U-42-USRMS". Synchronised, a
                // key of "57-USRMS" gives "U-57-USRMS".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                // The title is the resource text for "String1", a space and the unit in brackets.
                curve.YAxisTitle = _ResManager.GetString("String1", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                if (!_IsXAxisSynchronized)
                    _PaneKey += "-USRMS";
                // A synchronised overlay key such as "57-USRMS" gives this overlay its own axis,
                // "U-57-USRMS", instead of sharing the main one.
                curve.YAxisKey = _PaneKey;
                // Line colour comes from this overlay's settings. ColorFromStored gives an all-zero
                // ARGB colour for a name it does not recognise.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor));
                
                // Appended only after points, key, title and colour are set. If any step above
                // throws, this curve never reaches _CurveList.
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
            	// Only ex.Message is passed on, so the rethrown exception carries neither the
            	// original exception nor its stack trace.
            	throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayUSRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }   
        
        /// <summary>
        /// Same as the USRMS overlay, using the USMaxRMS column and the USMaxRMS suffix and colour
        /// setting.
        /// </summary>
        private void AddOverlayUSMaxRMSLayer(UltraWave_Suite.CustomUIControls.StaticTrendPanel.Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // The overlay's whole sensor-group unit, as for USRMS.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    // Rows with an empty USMaxRMS cell are skipped, so this curve can hold fewer
                    // points than the USRMS curve built from the same table.
                    if (LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();

                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String2", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }
                // Example: unit "U" and key "42" unsynchronised give "U-42-USMaxRMS".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-USMaxRMS";

                // Synchronised example: key "57-USMaxRMS" gives "U-57-USMaxRMS".
                curve.YAxisKey = _PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String2", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                // Colour from USMaxRMSAxisLineColor in this overlay's settings.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor));
                
                // Appended last, so a failure earlier in the method leaves _CurveList unchanged.
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayUSMaxRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }


        /// <summary>
        /// Same as the USRMS overlay, using the USPeak column. The colour comes from the USRealPeak
        /// setting.
        /// </summary>
        private void AddOverlayUSPeakLayer(UltraWave_Suite.CustomUIControls.StaticTrendPanel.Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Whole unit, from the same source as the other ultrasound overlays.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    // Rows with an empty USPeak cell are skipped.
                    if (LayerData.Rows[i][LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USPeak.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();

                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String3", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example: unit "U" with key "42" unsynchronised gives "U-42-USPeak".
                // Synchronised, "57-USPeak" gives "U-57-USPeak".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-USPeak";

                curve.YAxisKey = _PaneKey;
                // Title from resource key "String3" plus the unit in brackets.
                curve.YAxisTitle = _ResManager.GetString("String3", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor));
                
                // Appended after its colour is set from this overlay's settings.
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayUSPeakLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }



        /// <summary>
        /// Same as the USRMS overlay, using the USCrestFactor column. The axis title carries no
        /// unit, but the key still starts with the unit.
        /// </summary>
        private void AddOverlayUSCrestLayer(UltraWave_Suite.CustomUIControls.StaticTrendPanel.Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // The unit is still read, though it reaches only the key and not the title.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String4", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }
                // Example: unsynchronised "42" gives "U-42-USCrestFactor". Synchronised
                // "57-USCrest" gives "U-57-USCrest", so the two modes use different suffixes for
                // this curve.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-USCrestFactor";

                curve.YAxisKey = _PaneKey;
                // The title is the resource text for "String4" alone, with no unit.
                curve.YAxisTitle = _ResManager.GetString("String4", Base_Classes.BLShared.CurrentUICulture);
                // Colour from USCrestFacAxisLineColor in this overlay's settings.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayUSCrestLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
       
        /// <summary>
        /// Adds an overlay acceleration RMS curve. The unit is the sensor-group unit cut at its
        /// first '-'.
        /// </summary>
        private void AddOverlayVibAccRMSLayer(Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Split('-')[0] keeps the text before the first hyphen: "A-B" becomes "A", and a
                // unit with no hyphen is kept whole.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split('-')[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    // Rows with an empty VibAccRMS cell are skipped. A DBNull MeasureDate on a
                    // kept row would make Convert.ToDateTime throw, and the catch below would
                    // rethrow it.
                    if (LayerData.Rows[i][LayerDataColumns.VibAccRMS.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibAccRMS.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String6", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);

                    }
                }

                // Example: group unit "A-B" is cut to "A". Unsynchronised, key "42" gives
                // "A-42-RMSAcceleration"; synchronised, "57-RMSAcc" gives "A-57-RMSAcc".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                // The cut unit also appears in the title.
                curve.YAxisTitle = _ResManager.GetString("String6", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";

                if(!_IsXAxisSynchronized)
                    _PaneKey += "-RMSAcceleration";
                
                curve.YAxisKey = _PaneKey;
                // Colour from VibAccRMSAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayVibAccRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds an overlay velocity RMS curve, with the unit cut at its first '-' like the
        /// acceleration curve.
        /// </summary>
        private void AddOverlayVibVeloRMSLayer(Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Cut at the first '-' like the acceleration overlay.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split('-')[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.VibVeloRMS.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibVeloRMS.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String7", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }
                // The two modes share a suffix here: "42" gives "A-42-RMSSpeed", and "57-RMSSpeed"
                // gives "A-57-RMSSpeed".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-RMSSpeed";

                curve.YAxisKey = _PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String7", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                // Colour from VibVeloRMSAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayVibVeloRMSLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds an overlay peak acceleration curve. The unsynchronised suffix "PeakAcceleration"
        /// differs from the synchronised "PeakAcc".
        /// </summary>
        private void AddOverlayVibAccPeakLayer(Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split('-')[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.VibAccPeak.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibAccPeak.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String8", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example: unsynchronised "42" gives "A-42-PeakAcceleration"; synchronised
                // "57-PeakAcc" gives "A-57-PeakAcc".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if(!_IsXAxisSynchronized)
                    _PaneKey += "-PeakAcceleration";

                curve.YAxisKey = _PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String8", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                // Colour from VibPeakAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                // The method text passed here starts with "private void", unlike the other layer
                // methods, so messages from this method read differently.
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "private void AddOverlayVibAccPeakLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds an overlay crest factor curve. The title has no unit; the key still starts with the
        /// cut unit.
        /// </summary>
        private void AddOverlayVibAccCrestLayer(Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split('-')[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    // Rows with an empty crest cell are skipped.
                    if (LayerData.Rows[i][LayerDataColumns.VibAccCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibAccCrestFactor.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String9", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example: "42" gives "A-42-CrestFactorAcceleration" unsynchronised, and
                // "57-CrestAcc" gives "A-57-CrestAcc" synchronised.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-CrestFactorAcceleration";
                
                curve.YAxisKey = _PaneKey;
                // The title is the resource text for "String9" alone.
                curve.YAxisTitle = _ResManager.GetString("String9", Base_Classes.BLShared.CurrentUICulture);
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayVibAccCrestLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds an overlay dry temperature curve. The unit comes from TemperatureMeasureUnit(), not
        /// from the sensor group.
        /// </summary>
        private void AddOverlayHumidityDryTempLayer(Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Unit from TemperatureMeasureUnit(), the same source the main dry-temperature and
                // temperature curves use.
                _MeasureUnit = Sensor.SensorBusinessLogic.TemperatureMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.HumidityDryTemp.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.HumidityDryTemp.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String10", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example with unit "T": "42" gives "T-42-Dry" unsynchronised, and "57-Dry" gives
                // "T-57-Dry" synchronised.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String10", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                if (!_IsXAxisSynchronized)
                    _PaneKey += "-Dry";

                curve.YAxisKey = _PaneKey;
                // Colour from HumidityDryTempValueAxisLineColor in this overlay's settings.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayHumidityDryTempLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds an overlay relative humidity curve. The unit is the sensor-group unit cut at its
        /// first '-'. The unsynchronised suffix "RelativeHumidity" differs from the synchronised
        /// "RelHum".
        /// </summary>
        private void AddOverlayHumidityRelLayer(Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Cut at the first '-' of the overlay's group unit.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split('-')[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.HumidityRel.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.HumidityRel.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String11", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);

                    }
                }
                // Example with unit "H": "42" gives "H-42-RelativeHumidity"; synchronised
                // "57-RelHum" gives "H-57-RelHum".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String11", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                if (!_IsXAxisSynchronized)
                    _PaneKey += "-RelativeHumidity";

                curve.YAxisKey = _PaneKey;
                // Colour from HumidityRelValueAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayHumidityRelLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds an overlay temperature curve, with the unit from TemperatureMeasureUnit().
        /// </summary>
        private void AddOverlayTemperatureLayer(Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // TemperatureMeasureUnit() again, not the sensor group.
                _MeasureUnit = Sensor.SensorBusinessLogic.TemperatureMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.TemperatureValue.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.TemperatureValue.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String12", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example with unit "T": "42" gives "T-42-Temperature", the same key as a main
                // temperature curve on node 42 when unsynchronised. Synchronised "57-Temperature"
                // gives "T-57-Temperature".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String12", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-Temperature";

                curve.YAxisKey = _PaneKey;
                // Colour from TempValueAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayTemperatureLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
        
        /// <summary>
        /// Adds an overlay RPM curve, using the whole sensor-group unit.
        /// </summary>
        private void AddOverlayRPMLayer(Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // The overlay's whole sensor-group unit.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.RPMValue.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.RPMValue.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String13", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example with unit "R": "42" gives "R-42-RPM", and synchronised "57-RPM" gives
                // "R-57-RPM".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String13", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-RPM";

                curve.YAxisKey = _PaneKey;
                // Colour from RPMValueAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayRPMLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds an overlay mass-flow curve, using the whole sensor-group unit.
        /// </summary>
        private void AddOverlayMFLLayer(Curve curve, string PaneKey, DataTable LayerData, Node.MeasurementNode OverCategory, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // The overlay's whole sensor-group unit.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.MFLValue.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.MFLValue.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String14", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }
                // Example with unit "M": "42" gives "M-42-MFL", and synchronised "57-MFL" gives
                // "M-57-MFL".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String14", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-MFL";
                

                curve.YAxisKey = _PaneKey;
                // Colour from MFLValueAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddOverlayMFLLayer(Curve curve, string PaneKey, DataTable LayerData, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
        #endregion

        #region Create Main Graph Layer
        /// <summary>
        /// Adds the main USRMS curve. Same point rules as the overlays: rows with empty cells are
        /// skipped, dates are cut to whole seconds, and values are stored as floats. The unit comes
        /// from the main node's sensor group. The colour comes from the main-graph settings.
        /// </summary>
        private void AddMainUSRMSLayer                                           (Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic,  List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                // This local manager hides the field and reads the main-graph colour below.
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Unit from the main node's sensor group, used whole.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                
                // Same row walk as the overlays: empty cells are skipped, and X and Y are added in
                // pairs.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        // A text cell that is not a number throws FormatException here, and the
                        // catch below rethrows it.
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USRMS.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();

                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String1", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example: unit "U", main node 42. Both modes end as "U-42-USRMS", because the
                // synchronised key already carries "-USRMS".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String1", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                if (!_IsXAxisSynchronized)
                    _PaneKey += "-USRMS";
                curve.YAxisKey = _PaneKey;

                // Colour from USRMSAxisLineColor in the main-graph settings passed in as Settings.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisLineColor));
                
                // Appended last, after colour and key, so a failed read leaves no half-built curve
                // in the list.
                _CurveList.Add(curve);

            }
            catch (Exception ex)
            {
                // Only the message text is kept in the rethrown exception.
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainUSRMSLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Same as the main USRMS curve, using the USMaxRMS column, suffix and colour.
        /// </summary>
        private void AddMainUSMaxRMSLayer                                        (Curve curve, string PaneKey, DataTable LayerData, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Whole main sensor-group unit.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    // A missing USMaxRMS column would make the row indexer throw
                    // ArgumentException, which is why LoadGraph checks Columns.Contains first.
                    if (LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USMaxRMS.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();

                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String2", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example: unit "U" with "42" gives "U-42-USMaxRMS" in both modes.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-USMaxRMS";

                curve.YAxisKey = _PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String2", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                // Colour from USMaxRMSAxisLineColor in the main-graph settings.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainUSMaxRMSLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }


        /// <summary>
        /// Same as the main USRMS curve, using the USPeak column. The colour comes from the
        /// USRealPeak setting.
        /// </summary>
        private void AddMainUSPeakLayer                                          (Curve curve, string PaneKey, DataTable LayerData,List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Whole main sensor-group unit.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USPeak.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();

                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String3", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example: unit "U" with "42" gives "U-42-USPeak" in both modes.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-USPeak";

                curve.YAxisKey = _PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String3", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                // The colour comes from USRealPeakAxisLineColor, matching the USRealPeak
                // visibility setting.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainUSPeakLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Main crest factor curve. The title has no unit; the key still starts with the unit.
        /// </summary>
        private void AddMainUSCrestLayer                                         (Curve curve, string PaneKey, DataTable LayerData,List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // The unit still reaches the key, though not the title.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.USCrestFactor.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String4", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }
                // Example: "U-42-USCrestFactor" in both modes, since the synchronised key already
                // ends in "-USCrestFactor".
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-USCrestFactor";

                curve.YAxisKey = _PaneKey;
                // The title is the resource text for "String4" with no unit.
                curve.YAxisTitle = _ResManager.GetString("String4", Base_Classes.BLShared.CurrentUICulture);
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainUSCrestLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Main acceleration RMS curve. The unit comes from AccelerationMeasureUnit(), not from the
        /// sensor group as in the overlay version.
        /// </summary>
        private void AddMainVibAccRMSLayer                                       (Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic,  List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Unit from AccelerationMeasureUnit(), not from the sensor group. A main and an
                // overlay acceleration curve share an axis key only when this text equals the
                // overlay's cut group unit.
                _MeasureUnit = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.VibAccRMS.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibAccRMS.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String6", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                        
                    }
                }

                // Example with unit "A": "A-42-RMSAcceleration" unsynchronised, but "A-42-RMSAcc"
                // synchronised.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String6", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";

                // The unsynchronised suffix "RMSAcceleration" differs from the synchronised
                // "RMSAcc" set in LoadGraph.
                if (!_IsXAxisSynchronized)
                    _PaneKey += "-RMSAcceleration";

                curve.YAxisKey = _PaneKey;
                // Colour from VibAccRMSAxisLineColor in the main-graph settings.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainVibAccRMSLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Main velocity RMS curve, with the unit from VelocityMeasureUnit().
        /// </summary>
        private void AddMainVibVeloRMSLayer                                      (Curve curve, string PaneKey, DataTable LayerData, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Unit from VelocityMeasureUnit().
                _MeasureUnit = Sensor.SensorBusinessLogic.VelocityMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.VibVeloRMS.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibVeloRMS.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String7", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example with unit "V": "V-42-RMSSpeed" in both modes.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                    _PaneKey += "-RMSSpeed";

                curve.YAxisKey = _PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String7", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                // Colour from VibVeloRMSAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainVibVeloRMSLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Main peak acceleration curve, with the unit from AccelerationMeasureUnit().
        /// </summary>
        private void AddMainVibAccPeakLayer                                      (Curve curve, string PaneKey, DataTable LayerData,  List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Unit from AccelerationMeasureUnit(), the same as the acceleration RMS curve.
                _MeasureUnit = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.VibAccPeak.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibAccPeak.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String8", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example with unit "A": "A-42-PeakAcceleration" unsynchronised, "A-42-PeakAcc"
                // synchronised.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-PeakAcceleration";

                curve.YAxisKey = _PaneKey;
                curve.YAxisTitle = _ResManager.GetString("String8", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                // Colour from VibPeakAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainVibAccPeakLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Main acceleration crest curve. The unit from AccelerationMeasureUnit() goes into the key
        /// only, not the title.
        /// </summary>
        private void AddMainVibAccCrestLayer                                     (Curve curve, string PaneKey, DataTable LayerData, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                _MeasureUnit = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.VibAccCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.VibAccCrestFactor.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String9", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example with unit "A": "A-42-CrestFactorAcceleration" unsynchronised,
                // "A-42-CrestAcc" synchronised.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-CrestFactorAcceleration";

                curve.YAxisKey = _PaneKey;
                // The title is the resource text for "String9" with no unit.
                curve.YAxisTitle = _ResManager.GetString("String9", Base_Classes.BLShared.CurrentUICulture);
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainVibAccCrestLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Main dry temperature curve, with the unit from TemperatureMeasureUnit().
        /// </summary>
        private void AddMainHumidityDryTempLayer                                 (Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Unit from TemperatureMeasureUnit().
                _MeasureUnit = Sensor.SensorBusinessLogic.TemperatureMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.HumidityDryTemp.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.HumidityDryTemp.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String10", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example with unit "T": "T-42-Dry" in both modes.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String10", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                if (!_IsXAxisSynchronized)
                    _PaneKey += "-Dry";

                curve.YAxisKey = _PaneKey;
                // Colour from HumidityDryTempValueAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainHumidityDryTempLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }
        
        /// <summary>
        /// Main relative humidity curve. The unit is the main sensor-group unit cut at its first
        /// '-'.
        /// </summary>
        private void AddMainHumidityRelLayer                                     (Curve curve, string PaneKey, DataTable LayerData, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // The main sensor-group unit cut at its first '-'.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split('-')[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.HumidityRel.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.HumidityRel.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String11", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);

                    }
                }
                // Example with unit "H": "H-42-RelativeHumidity" unsynchronised, "H-42-RelHum"
                // synchronised.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String11", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";
                if (!_IsXAxisSynchronized)
                    _PaneKey += "-RelativeHumidity";

                curve.YAxisKey = _PaneKey;
                // Colour from HumidityRelValueAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainHumidityRelLayer(Curve curve, string PaneKey, DataTable LayerData, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Main temperature curve, with the unit from TemperatureMeasureUnit().
        /// </summary>
        private void AddMainTemperatureLayer                                     (Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Unit from TemperatureMeasureUnit().
                _MeasureUnit = Sensor.SensorBusinessLogic.TemperatureMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.TemperatureValue.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.TemperatureValue.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String12", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example with unit "T": "T-42-Temperature" in both modes.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String12", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-Temperature";

                curve.YAxisKey = _PaneKey;
                // Colour from TempValueAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainTemperatureLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Main RPM curve, using the whole main sensor-group unit.
        /// </summary>
        private void AddMainRPMLayer                                             (Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Whole main sensor-group unit.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.RPMValue.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.RPMValue.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String13", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }

                // Example with unit "R": "R-42-RPM" in both modes.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String13", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-RPM";
                
                curve.YAxisKey = _PaneKey;
                // Colour from RPMValueAxisLineColor.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor));
                
                _CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainRPMLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Main mass-flow curve, using the whole main sensor-group unit.
        /// </summary>
        private void AddMainMFLLayer                                             (Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SystemConfig.SysConfig> Settings)
        {
            try
            {
                SystemConfig.SysConfigBusinessLogic _ConfigManager = new SystemConfig.SysConfigBusinessLogic();
                List<SystemConfig.SysConfig> _SettingsList = Settings;
                Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
                Sensor.SensorBusinessLogic _SensorManager = new Sensor.SensorBusinessLogic();
                string _MeasureUnit = string.Empty;
                // Whole main sensor-group unit.
                _MeasureUnit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double _Data = -999.0;
                    if (LayerData.Rows[i][LayerDataColumns.MFLValue.ToString()].ToString() != string.Empty)
                    {
                        _Data = Convert.ToDouble(LayerData.Rows[i][LayerDataColumns.MFLValue.ToString()]);
                        DateTime _Date = Convert.ToDateTime((Convert.ToDateTime(LayerData.Rows[i][LayerDataColumns.MeasureDate.ToString()])).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double _Time = _Date.ToOADate();
                        string _Tag = string.Empty;
                        _Tag = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MainCategory.ParentID.ToString())) + "\n" +
                               _ResManager.GetString("String14", Base_Classes.BLShared.CurrentUICulture) + "\n" +
                               _Data.ToString() + " " + _MeasureUnit + "\n" +
                               _Date.ToString("dd/MMM/yyyy HH:mm:ss");
                        curve.XData.Add(_Time);
                        curve.YData.Add((float)_Data);
                    }
                }
                // Example with unit "M": "M-42-MFL" in both modes.
                string _PaneKey = _MeasureUnit + "-" + PaneKey;

                curve.YAxisTitle = _ResManager.GetString("String14", Base_Classes.BLShared.CurrentUICulture) + " (" + _MeasureUnit + ")";

                if (!_IsXAxisSynchronized)
                    _PaneKey += "-MFL";
                

                curve.YAxisKey = _PaneKey;
                // Colour from MFLValueAxisLineColor in the main-graph settings.
                curve.LineColor = Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_SettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisLineColor));
                
                // CurveList returns _CurveList itself, so this appends to the same list as the
                // other layer methods.
                CurveList.Add(curve);
            }
            catch (Exception ex)
            {
                // A failure here surfaces from LoadGraph with this signature text, because
                // LoadGraph does not catch it.
                throw new GARRALIAException(ex.Message, "StaticTrendBusinessLogic", "AddMainMFLLayer(Curve curve, string PaneKey, DataTable LayerData, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }
        #endregion 
        #endregion
    }
}
