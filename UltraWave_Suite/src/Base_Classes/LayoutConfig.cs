/*
 * Carries saved layout state: which tree and measurement nodes are expanded or selected, the
 * selected node and group, filter text and visibility, active tab indexes, culture, dock manager
 * version and tree connector style. It does no work of its own; every member is a plain property
 * over a field. Nullable ints stay null until a value is set, so callers can tell an unset value
 * from zero. The list properties hand out the stored list itself, so changes made through a getter
 * change this object.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;

namespace UltraWave_Suite.Base_Classes
{
    public class LayoutConfig
    {
        private int? _UserID = null;
        private string _DatabaseNode = String.Empty;
        /// <summary>
        /// Each list starts empty, not null, but its setter accepts any list, including null, which
        /// then replaces it.
        /// </summary>
        private List<string> _NodeExpanded = new List<string>();
        private List<string> _Expanded270 = new List<string>();
        private List<string> _Expanded170 = new List<string>();
        private List<string> _MeasureExpanded = new List<string>();
        private List<string> _MeasureSelected = new List<string>();
        private int? _SelectedNodeID = null;
        private int? _BottomGroupSelectedID = null;
        private string _MeasureFilter = String.Empty;
        private int _FilterVisible = 0;
        private string _MeasureActive = String.Empty;
        /// <summary>
        /// Both tab indexes default to 0 when nothing has been set.
        /// </summary>
        private int _TopTabSelectedIndex = 0;
        private int _BottomTabSelectedIndex = 0;
        private List<string> _Selected270survey = new List<string>();
        private List<string> _Selected170survey = new List<string>();
        private int? _CultureID = null;
        /// <summary>
        /// Null until a dock manager version is stored.
        /// </summary>
        private int? _DockManagerVersion = null;


        public int? UserID
        { get { return _UserID; } set { _UserID = value; } }

        public String DatabaseNode
        { get { return _DatabaseNode; } set { _DatabaseNode = value; } }

        public List<String> NodeExpanded
        { get { return _NodeExpanded; } set { _NodeExpanded = value; } }

        public List<String> Expanded270
        { get { return _Expanded270; } set { _Expanded270 = value; } }

        public List<String> Expanded170
        { get { return _Expanded170; } set { _Expanded170 = value; } }

        public List<String> MeasureExpanded
        { get { return _MeasureExpanded; } set { _MeasureExpanded = value; } }

        public List<String> MeasureSelected
        { get { return _MeasureSelected; } set { _MeasureSelected = value; } }

        public int? SelectedNodeID
        { get { return _SelectedNodeID; } set { _SelectedNodeID = value; } }

        public int? BottomGroupSelectedID
        { get { return _BottomGroupSelectedID; } set { _BottomGroupSelectedID = value; } }

        public String MeasureFilter
        { get { return _MeasureFilter; } set { _MeasureFilter = value; } }

        public int FilterVisible
        { get { return _FilterVisible; } set { _FilterVisible = value; } }

        public String MeasureActive
        { get { return _MeasureActive; } set { _MeasureActive = value; } }

        public int TopTabSelectedIndex
        { get { return _TopTabSelectedIndex; } set { _TopTabSelectedIndex = value; } }

        public int BottomTabSelectedIndex
        { get { return _BottomTabSelectedIndex; } set { _BottomTabSelectedIndex = value; } }

        public List<String> Selected270survey
        { get { return _Selected270survey; } set { _Selected270survey = value; } }

        public List<String> Selected170survey
        { get { return _Selected170survey; } set { _Selected170survey = value; } }

        public int? CultureID
        { get { return _CultureID; } set { _CultureID = value; } }

        public int? DockManagerVersion
        { get { return _DockManagerVersion; } set { _DockManagerVersion = value; } }

        /// <summary>
        /// Auto-property with no initializer, so it starts at the enum's zero value.
        /// </summary>
        public NodeConnectorStyle ConnectorStyle { get; set; }
    }
}
