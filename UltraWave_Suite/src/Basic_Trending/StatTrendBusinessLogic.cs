/*
 * Keeps the state of a static trend chart: one main measurement category, up to three overlay
 * categories, a general settings list, and one settings list for each layer. A caller asks for a
 * layer by LayerTypes. RetrieveGraphLayerData maps that layer to a category and lets the general
 * settings choose how measurements are limited. It then fetches the table through
 * StatTrendDataAccess and widens a shared earliest and latest measurement date across every layer
 * loaded since the last ResetDates. Calling ResetDates before loading a new set of layers keeps
 * bounds from an earlier set out of the range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using UltraWave_Suite.Database;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.Basic_Trending
{
    public class StatTrendBusinessLogic
    {
        #region Attributes

        /// <summary>
        /// After the parameterless constructor all five settings lists stay null. Only the other
        /// constructors or the property setters fill them.
        /// </summary>
        private List<SysConfig> _GeneralSettings;
        private List<SysConfig> _GraphSettings;
        private List<SysConfig> _OverlayOneSettings;
        private List<SysConfig> _OverlayTwoSettings;
        private List<SysConfig> _OverlayThreeSettings;

        private MeasurementNode _MainCategory;
        private bool _IsXAxisSynchronized;
        #endregion

        #region Others

        private StatTrendDataAccess _DataAccess = new StatTrendDataAccess();
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        private SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();
        /// <summary>
        /// Positions 0, 1 and 2 feed First_Overlay, Second_Overlay and Third_Overlay, so the order
        /// of insertion decides which layer a category becomes. The capacity of 3 is only an
        /// initial size.
        /// </summary>
        private List<MeasurementNode> _OverlayCategoryList = new List<MeasurementNode>(3);

        /// <summary>
        /// The start values are reversed extremes, so the first layer with rows replaces both: any
        /// real date is above MinValue and below MaxValue.
        /// </summary>
        private DateTime _MaxDate = DateTime.MinValue;
        private DateTime _MinDate = DateTime.MaxValue;
        private string _Tag = string.Empty;
        #endregion
        #region Enumerations

        /// <summary>
        /// An overlay value n reads position n - 1 of the overlay list.
        /// </summary>
        public enum LayerTypes
        {
            MainGraph = 0,
            First_Overlay = 1,
            Second_Overlay = 2,
            Third_Overlay = 3
        }
        /// <summary>
        /// StatTrendDataAccess uses each member's name, through ToString, as a DataTable column
        /// name. Renaming a member therefore renames the column, and MeasureDate is the column that
        /// RetrieveGraphLayerData takes the date range from.
        /// </summary>
        public enum LayerDataColumns
        {
            MeasureDate,
            USRMS,
            USMaxRMS,
            USPeak,
            USCrestFactor,
            VibAccRMS,
            VibAccPeak,
            VibAccCrestFactor,
            VibVeloRMS,
            HumidityDryTemp,
            HumidityRel,
            TemperatureValue,
            RPMValue,
            MFLValue,
            GreaseQty
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the settings lists and the main category null and the overlay list empty; the
        /// properties fill them in.
        /// </summary>
        public StatTrendBusinessLogic()
        {
        }

        /// <summary>
        /// Loads all five settings groups from the configuration store and the main category by its
        /// ID. The overlay list starts empty and grows through AddOverlayGraph.
        /// </summary>
        public StatTrendBusinessLogic(int MainCategoryID)
        {
            _GeneralSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults);
            _GraphSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph);
            _OverlayOneSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne);
            _OverlayTwoSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo);
            _OverlayThreeSettings = _ConfigManager.RetrieveSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree);
            _MainCategory = _NodeManager.RetrieveCategory(MainCategoryID);
        }
        /// <summary>
        /// Keeps the caller's list objects rather than copies. Later AddOverlayGraph or
        /// ReloadMeasurementNodes calls therefore change the overlay list the caller passed in.
        /// </summary>
        public StatTrendBusinessLogic(MeasurementNode MainCategory,List<MeasurementNode> OverlayCategoryList, List<SysConfig> GeneralSettings, List<SysConfig> GraphSettings, List<SysConfig> FirstOverlaySettings,
                                            List<SysConfig> SecondOverlaySettings, List<SysConfig> ThirdOverlaySettings)
        {
            _GeneralSettings = GeneralSettings;
            _GraphSettings = GraphSettings;
            _OverlayOneSettings = FirstOverlaySettings;
            _OverlayTwoSettings = SecondOverlaySettings;
            _OverlayThreeSettings = ThirdOverlaySettings;
            _MainCategory = MainCategory;
            _OverlayCategoryList = OverlayCategoryList;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Re-reads the main category and every overlay by NodeID, keeping overlay order so each
        /// layer keeps its category. The new nodes are gathered first and then copied into the same
        /// list object. Holders of OverlayCategoryList see the refreshed nodes, and an exception
        /// during the overlay lookups leaves that list as it was.
        /// </summary>
        public void ReloadMeasurementNodes()
        {
            _MainCategory = _NodeManager.RetrieveCategory(Convert.ToInt32(_MainCategory.NodeID));
            List<MeasurementNode> _TempNodes = new List<MeasurementNode>();

            for (int i = 0; i < _OverlayCategoryList.Count; i++)
            {
                _TempNodes.Add(_NodeManager.RetrieveCategory(Convert.ToInt32(_OverlayCategoryList[i].NodeID)));
            }
            _OverlayCategoryList.Clear();
            _OverlayCategoryList.AddRange(_TempNodes);
        }

        /// <summary>
        /// With exactly three overlays held it returns false without a lookup. Otherwise the
        /// retrieved category is appended and becomes the next overlay layer.
        /// </summary>
        public bool AddOverlayGraph(int CategoryID)
        {
            if (_OverlayCategoryList.Count == 3)
            {
                return false;
            }
            _OverlayCategoryList.Add(_NodeManager.RetrieveCategory(CategoryID));
           
            return true;
        }
        
        #region Layer Information
        /// <summary>
        /// Returns the stored list itself, so edits to it change this object's settings. A value
        /// outside the four members returns null.
        /// </summary>
        public List<SysConfig> RetrieveGraphSettings(LayerTypes LayerType)
        {
            List<SysConfig> RetrievedList = null;
            switch (LayerType)
            {
                case LayerTypes.MainGraph:

                    RetrievedList = _GraphSettings;
                    break;
                case LayerTypes.First_Overlay:
                    RetrievedList = _OverlayOneSettings;

                    break;
                case LayerTypes.Second_Overlay:
                    RetrievedList = _OverlayTwoSettings;
                    break;
                case LayerTypes.Third_Overlay:
                    RetrievedList = _OverlayThreeSettings;
                    break;
            }
            return RetrievedList;
        }

        /// <summary>
        /// Returns null when the layer has no category (an overlay position not yet filled, or no
        /// main category) or when none of the four limit settings has a value.
        /// </summary>
        public DataTable RetrieveGraphLayerData(LayerTypes CurrentLayer)
        {
            MeasurementNode _CurrentCategory = null;
            DataTable DataTable = null;
            switch (CurrentLayer)
            {
                case LayerTypes.MainGraph:
                    _CurrentCategory = _MainCategory;
                    break;
                case LayerTypes.First_Overlay:
                    if (_OverlayCategoryList.Count > 0)
                    {
                        _CurrentCategory = _OverlayCategoryList[0];
                    }
                    break;
                case LayerTypes.Second_Overlay:
                    if (_OverlayCategoryList.Count > 1)
                    {
                        _CurrentCategory = _OverlayCategoryList[1];
                    }
                    break;
                case LayerTypes.Third_Overlay:
                    if (_OverlayCategoryList.Count > 2)
                    {
                        _CurrentCategory = _OverlayCategoryList[2];
                    }
                    break;
            }

            if (_CurrentCategory!=null)
            {
                string _DataFilter = string.Empty;

                #region Retrieve Filter Conditions from General Settings
                // The limit modes are tried in a fixed priority: All, Most_Recent, Date_Range,
                // then From_Event. The first setting with a non-empty value wins and the later
                // ones are not read. For All an empty limit value is passed, which lands in the
                // data access default ordering.
                string _LimitType = _ConfigManager.RetrieveStaticTrendingDefaultSetting(GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All);

                if (_LimitType != string.Empty)//Loading All
                {
                    DataTable = _DataAccess.GetGraphLayerData(_CurrentCategory.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(_CurrentCategory.NodeID), MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.All, "");
                }
                else
                {
                    _LimitType = _ConfigManager.RetrieveStaticTrendingDefaultSetting(GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent);
                    if (_LimitType != string.Empty)//Getting X most recent 
                    {
                        // The setting text is passed unchanged as the limit value, here the row
                        // count that StatTrendDataAccess parses as an integer.
                        DataTable = _DataAccess.GetGraphLayerData(_CurrentCategory.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(_CurrentCategory.NodeID), MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.Most_Recent, _ConfigManager.RetrieveStaticTrendingDefaultSetting(GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent));
                    }
                    else
                    {
                        _LimitType = _ConfigManager.RetrieveStaticTrendingDefaultSetting(GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange);
                        if (_LimitType != string.Empty)//Getting measurement within the specified Period
                        {
                            DataTable = _DataAccess.GetGraphLayerData(_CurrentCategory.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(_CurrentCategory.NodeID), MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.Date_Range, _ConfigManager.RetrieveStaticTrendingDefaultSetting(GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange));
                        }
                        else
                        {
                            _LimitType = _ConfigManager.RetrieveStaticTrendingDefaultSetting(GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent);
                            if (_LimitType != string.Empty)//Getting measurements after the specified Event
                            {
                                DataTable = _DataAccess.GetGraphLayerData(_CurrentCategory.CategoryDetail.CategorySensor.SensorGroupType, Convert.ToInt32(_CurrentCategory.NodeID), MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.From_Event, _ConfigManager.RetrieveStaticTrendingDefaultSetting(GeneralSettings, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_FromEvent));
                            }
                        }
                    }
                } 
                #endregion
            }
            
            // The maximum and minimum of this layer widen the stored pair read by MaximumDateTime
            // and MinimumDateTime.
            if (DataTable != null && DataTable.Rows.Count > 0)
            {
                // The Rows.Count check matters because Compute over an empty table returns DBNull,
                // which Convert.ToDateTime cannot turn into a date. Example: a layer spanning days
                // 3 to 9, then one spanning days 1 to 5, leaves the stored range at days 1 to 9.
                DateTime _LayerMax = Convert.ToDateTime(DataTable.Compute("Max(MeasureDate)", ""));
                DateTime _LayerMin = Convert.ToDateTime(DataTable.Compute("Min(MeasureDate)", ""));
                if (_LayerMax > _MaxDate) _MaxDate = _LayerMax;
                if (_LayerMin < _MinDate) _MinDate = _LayerMin;
            }
            return DataTable;
        }

        #endregion
      

        #region Properties

        public string GraphTag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        public bool IsXAxisSynchronized
        {
            set { _IsXAxisSynchronized = value; }
            get { return _IsXAxisSynchronized; }
        }

        /// <summary>
        /// Formats the date as text and parses it back, which removes fractions of a second; both
        /// steps use the invariant culture with the same fixed pattern.
        /// </summary>
        public DateTime MaximumDateTime
        {
            get
            {
                // With no rows loaded since ResetDates the result is DateTime.MinValue, which
                // survives the round trip.
                return DateTime.ParseExact(_MaxDate.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Returns the stored minimum without the round trip that MaximumDateTime applies. With no
        /// rows loaded since ResetDates it stays DateTime.MaxValue.
        /// </summary>
        public DateTime MinimumDateTime
        {
            get
            {
                return _MinDate;
            }
        }
        /// <summary>
        /// Call this before loading a fresh set of layers; without it, bounds from earlier loads
        /// keep widening the range.
        /// </summary>
        public void ResetDates()
        {
            _MaxDate= DateTime.MinValue;
            _MinDate= DateTime.MaxValue;
        }

        public MeasurementNode MainCategory
        {
            get { return _MainCategory; }
            set { _MainCategory = value; }
        }

        /// <summary>
        /// Replacing the list changes which categories the overlay layers read and what
        /// AddOverlayGraph counts.
        /// </summary>
        public List<MeasurementNode> OverlayCategoryList
        {
            get { return _OverlayCategoryList; }
            set { _OverlayCategoryList = value; }
        }

        /// <summary>
        /// Read on every RetrieveGraphLayerData call to choose the limit mode, so a change here
        /// applies to the next layer loaded.
        /// </summary>
        public List<SysConfig> GeneralSettings
        {
            get { return _GeneralSettings; }
            set { _GeneralSettings = value; }
        }

        public List<SysConfig> GraphSettings
        {
            get { return _GraphSettings; }
            set { _GraphSettings = value; }
        }

        public List<SysConfig> OverlayOneSettings
        {
            get { return _OverlayOneSettings; }
            set { _OverlayOneSettings = value; }
        }
        public List<SysConfig> OverlayTwoSettings
        {
            get { return _OverlayTwoSettings; }
            set { _OverlayTwoSettings = value; }
        }
        public List<SysConfig> OverlayThreeSettings
        {
            get { return _OverlayThreeSettings; }
            set { _OverlayThreeSettings = value; }
        }
        #endregion

        #endregion
    }
}
