/*
 * Keeps app-wide static registries of open graph windows, with separate lists for time-domain,
 * frequency-domain and vibration-velocity views, so other code can find the window showing a given
 * node and measurement. Windows enter a list through the matching Add method. Lookups compare a
 * window's current wave file CategoryID with a node ID and, for single lookups, its MeasurementID
 * as well. DomainGraph holds frmDynamicTrending windows and can also remove or close them.
 * DomainGraphNew holds the two minimal Form classes defined at the end.
 */
using System;
using System.Collections.Generic;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using System.Windows.Forms;
using UltraWave_Suite.LiveTileView;

namespace UltraWave_Suite.DomainGraphs
{
    /// <summary>
    /// Every member is static, so one set of lists is shared by all callers for the life of the
    /// process.
    /// </summary>
    class DomainGraphNew
    {
        private static List<FormTimeDomain> m_TimeDomainList = new List<FormTimeDomain>();
        private static List<FormFrequencyDomain> m_FreqDomainList = new List<FormFrequencyDomain>();
        /// <summary>
        /// Holds the same form type as m_FreqDomainList; which list a window lands in depends only
        /// on which Add method was called.
        /// </summary>
        private static List<FormFrequencyDomain> m_VibrationVelocityList = new List<FormFrequencyDomain>();

        public static void AddTimeDomainGraph(FormTimeDomain Graph)
        {
            m_TimeDomainList.Add(Graph);
        }
        /// <summary>
        /// Returns the live list itself, so callers that add or remove items change the registry
        /// directly.
        /// </summary>
        public static List<FormTimeDomain> TimeDomainList
        {
            get { return m_TimeDomainList; }
        }
        public static List<FormFrequencyDomain> FreqDomainList
        {
            get { return m_FreqDomainList; }
        }
        public static List<FormFrequencyDomain> VibrationVelocityList
        {
            get { return m_VibrationVelocityList; }
        }

        public static void AddFrequencyDomainGraph(FormFrequencyDomain Graph)
        {
            m_FreqDomainList.Add(Graph);
        }

        public static void AddVibrationVelocityGraph(FormFrequencyDomain Graph)
        {
            m_VibrationVelocityList.Add(Graph);
        }

        public static List<FormTimeDomain> FindAllTimeDomainGraphs(int NodeID)
        {
            // Matches on the loaded wave file's CategoryID, skipping any window whose panel or
            // wave file is null.
            return m_TimeDomainList.FindAll(Obj => (Obj.TimeDomainPanel != null) && (Obj.TimeDomainPanel.CurrentWaveFile != null) &&
                                                 (Obj.TimeDomainPanel.CurrentWaveFile.CategoryID == NodeID));
        }

        public static FormTimeDomain FindTimeDomainGraph(int NodeID, int MeasurementID)
        {
            // Returns the first window whose wave file matches both the node (CategoryID) and
            // MeasurementID, or null when none does; null panels and wave files are skipped here
            // too.
            return m_TimeDomainList.Find(Obj => (Obj.TimeDomainPanel != null) && (Obj.TimeDomainPanel.CurrentWaveFile != null) &&
                                              (Obj.TimeDomainPanel.CurrentWaveFile.CategoryID == NodeID) &&
                                              (Obj.TimeDomainPanel.CurrentWaveFile.MeasurementID == MeasurementID));
        }
    }

    /// <summary>
    /// Registry of frmDynamicTrending windows in three static lists; unlike DomainGraphNew it also
    /// removes and closes windows. QuickView is a separate public slot that no method here reads or
    /// sets.
    /// </summary>
    class DomainGraph
    {
        static List<frmDynamicTrending> _TimeDomainList = new List<frmDynamicTrending>();
        static List<frmDynamicTrending> _FreqDomainList = new List<frmDynamicTrending>();
        static List<frmDynamicTrending> _VibrationVelocityList = new List<frmDynamicTrending>();
        public static frmDynamicTrending QuickView = null;

        public static void AddTimeDomainGraph(frmDynamicTrending Graph)
        {
            _TimeDomainList.Add(Graph);
        }
        public static List<frmDynamicTrending> TimeDomainList
        {
            get { return _TimeDomainList; }
        }
        public static List<frmDynamicTrending> FreqDomainList
        {
            get { return _FreqDomainList; }
        }
        public static List<frmDynamicTrending> VibrationVelocityList
        {
            get { return _VibrationVelocityList; }
        }

        public static void AddFrequencyDomainGraph(frmDynamicTrending Graph)
        {
            _FreqDomainList.Add(Graph);
        }

        public static void AddVibrationVelocityGraph(frmDynamicTrending Graph)
        {
            _VibrationVelocityList.Add(Graph);
        }

        /// <summary>
        /// Entries need a non-null CurrentWaveFile, because the predicate reads CategoryID from it
        /// directly; the result is a new list, empty when no window matches.
        /// </summary>
        public static List<frmDynamicTrending> FindAllTimeDomainGraphs(int NodeID)
        {
            return _TimeDomainList.FindAll(Obj => (Obj.CurrentWaveFile.CategoryID == NodeID));
        }

        /// <summary>
        /// Returns the first match or null; if several windows were registered for the same node
        /// and measurement, the earliest added wins.
        /// </summary>
        public static frmDynamicTrending FindTimeDomainGraph(int NodeID, int MeasurementID)
        {
            return _TimeDomainList.Find(Obj => (Obj.CurrentWaveFile.CategoryID == NodeID) && (Obj.CurrentWaveFile.MeasurementID == MeasurementID));
        }

        public static List<frmDynamicTrending> FindAllFrequencyDomainGraphs(int NodeID)
        {
            return _FreqDomainList.FindAll(Obj => (Obj.CurrentWaveFile.CategoryID == NodeID));
        }

        public static frmDynamicTrending FindFrequencyDomainGraph(int NodeID, int MeasurementID)
        {
            return _FreqDomainList.Find(Obj => (Obj.CurrentWaveFile.CategoryID == NodeID) && (Obj.CurrentWaveFile.MeasurementID == MeasurementID));
        }

        public static List<frmDynamicTrending> FindAllVibrationVelocityGraphs(int NodeID)
        {
            return _VibrationVelocityList.FindAll(Obj => (Obj.CurrentWaveFile.CategoryID == NodeID));
        }

        public static frmDynamicTrending FindVibrationVelocityGraph(int NodeID, int MeasurementID)
        {
            return _VibrationVelocityList.Find(Obj => (Obj.CurrentWaveFile.CategoryID == NodeID) && (Obj.CurrentWaveFile.MeasurementID == MeasurementID));
        }

        /// <summary>
        /// A window that is not registered leaves the list unchanged; if the same window was added
        /// twice, only its first occurrence is removed. A full garbage collection is forced on
        /// every call.
        /// </summary>
        public static void RemoveTimeDomainGraph(frmDynamicTrending Graph) 
        {
             if (_TimeDomainList.IndexOf(Graph) >= 0)
            {
                _TimeDomainList.Remove(Graph);
            }
 
            Graph = null;
   
            GC.Collect();
        }

        public static void RemoveFrequencyDomainGraph(frmDynamicTrending Graph)
        {
            if (_FreqDomainList.IndexOf(Graph) >= 0)
            {
                _FreqDomainList.Remove(Graph);
            }

            Graph = null;

            GC.Collect();
        }

        public static void RemoveVibrationVelocityGraph(frmDynamicTrending Graph)
        {
            if (_VibrationVelocityList.IndexOf(Graph) >= 0)
            {
                _VibrationVelocityList.Remove(Graph);
            }

            Graph = null;

            GC.Collect();
        }

        /// <summary>
        /// Closes the window at index 0 until the list is empty, so the loop ends only if closing a
        /// window takes it out of _TimeDomainList, as RemoveTimeDomainGraph does. The two methods
        /// below work the same way on their own lists.
        /// </summary>
        public static void RemoveAllTimeDomainGraphs()
        {
            while (_TimeDomainList.Count > 0)
            {
                _TimeDomainList[0].Close();
            }
        }
        public static void RemoveAllFrequencyDomainGraphs()
        {
            while (_FreqDomainList.Count > 0)
            {
                _FreqDomainList[0].Close();
            }
        }
        public static void RemoveAllVibrationVelocityGraphs()
        {
            while (_VibrationVelocityList.Count > 0)
            {
                _VibrationVelocityList[0].Close();
            }
        }

    }

    /// <summary>
    /// Window whose layout sets a 284 by 261 client area and an icon from its resources;
    /// DomainGraphNew matches these windows through the current wave file of TimeDomainPanel.
    /// </summary>
    public class FormTimeDomain : System.Windows.Forms.Form
    {
        private TimeDomainPanel m_TimeDomainPanel;

        public FormTimeDomain(LiveTileViewForm liveTileViewForm)
        {
            this.InitializeComponent(liveTileViewForm);
        }

        public TimeDomainPanel TimeDomainPanel
        {
            get { return m_TimeDomainPanel; }
        }

        private void InitializeComponent(LiveTileViewForm liveTileViewForm)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTimeDomain));
            this.SuspendLayout();
            // 
            // FormTimeDomain
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTimeDomain";
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Same layout as FormTimeDomain; DomainGraphNew stores these windows in both its frequency and
    /// vibration-velocity lists.
    /// </summary>
    public class FormFrequencyDomain : System.Windows.Forms.Form
    {
        private FrequencyDomainPanel m_FrequencyDomainPanel;

        public FormFrequencyDomain(LiveTileViewForm liveTileViewForm)
        {
            this.InitializeComponent(liveTileViewForm);
        }

        public FrequencyDomainPanel FrequencyDomainPanel
        {
            get { return m_FrequencyDomainPanel; }
        }

        private void InitializeComponent(LiveTileViewForm liveTileViewForm)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFrequencyDomain));
            this.SuspendLayout();
            // 
            // FormFrequencyDomain
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormFrequencyDomain";
            this.ResumeLayout(false);

        }
    }
}
