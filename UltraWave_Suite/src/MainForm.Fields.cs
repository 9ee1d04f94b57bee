/*
 * Holds the main window's constructor, the state that the other MainForm parts share and the
 * control fields that InitializeComponent assigns. MainForm_Load fills the expanded-key lists and
 * _ActiveNodeKey from the layout settings, but only when ValidateLayoutSettings accepts the saved
 * database node. The tree rebuild then expands each node whose key is in _ExpandedList and selects
 * the _ActiveNodeKey node. Cut, copy and paste record their source in _CopyType and _SourceNodeID,
 * which ShowTreeMenuItem and Paste read. _ResManager supplies the localized messages and captions
 * the handlers show.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace UltraWave_Suite
{
    /// <summary>
    /// The constructor, the controls MainForm.Designer.cs creates and the plain state fields the
    /// other MainForm parts read.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Only builds the controls. Layout, database and tree are loaded afterwards in
        /// MainForm_Load, so nothing here depends on them.
        /// </summary>
        public MainForm()
        {
            // Assigns the control fields in the region below, which are null until this call
            // returns.
            InitializeComponent();
        }

        #region State

        /// <summary>
        /// Reads the MainStrings resources of this assembly. The handlers pass
        /// BLShared.CurrentUICulture to each lookup, so the text language follows that setting.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.MainStrings", Assembly.GetExecutingAssembly());

        /// <summary>Key of the tree node whose measurements are listed; 0 before the first one.</summary>
        private int _ActiveNodeKey = 0;
        /// <summary>"CategoryID" or "CategoryID,MeasurementID" of the active grid row.</summary>
        private string _ActiveMeasure = string.Empty;
        /// <summary>
        /// Created by LoadMatrix as an MDI child the first time it is needed, and created again
        /// once the user has closed and disposed it.
        /// </summary>
        private LiveTileView.LiveTileViewForm _LiveTileViewForm = null;
        private PopupTypes m_popupType = PopupTypes.none;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipInfo info = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();

        // Keys of the expanded tree nodes and grid categories, kept in the layout settings.
        private List<string> _ExpandedList = new List<string>();
        /// <summary>
        /// Like _ExpandedList, these three lists are replaced with the layout's lists in
        /// MainForm_Load only for the same database. Otherwise they stay empty.
        /// </summary>
        private List<string> _170ExpandedList = new List<string>();
        private List<string> _270ExpandedList = new List<string>();
        private List<string> _MeasureExpandedList = new List<string>();

        private bool _AltPressed = false;
        private bool _expandingOrCollapsing = false;
        private bool _MeasureAutoExpand = false;
        private bool treeKeyDown = false;
        private bool isActionCol = false;
        /// <summary>
        /// Set to true by LoadMatrix each time it opens a new live tile view.
        /// </summary>
        private bool IsQuickView = false;

        // Drag and drop between grid and tree.
        private bool _MeasurementDrag = false;
        private bool _TreeNodeDrag = false;
        private bool _DragCategories = false;
        private int _DragNodeID;
        private int _DragCategoryID;

        // Cut and paste of tree nodes.
        private Node.NodeBusinessLogic.CopyTypes _CopyType = Node.NodeBusinessLogic.CopyTypes.None;
        /// <summary>
        /// ID of the copied or cut branch, set by Remember and reset to null by ClearCopy. While it
        /// is null, Paste returns at once. ShowTreeMenuItem keeps paste disabled on the node with
        /// this key. After a cut, ClearCopy shows this branch again unless Paste has already
        /// removed it.
        /// </summary>
        private int? _SourceNodeID = null;

        /// <summary>
        /// Deepest levels a pasted tree-node or measurement-point branch may reach (the same limits
        /// as DataTransfer).
        /// </summary>
        private int _LastTreeNodeLevel = 1;
        private int _LastMeasureNodeLevel = 2;

        #endregion

        #region Controls created in MainForm.Designer.cs

        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpTree;
        /// <summary>
        /// Node keys are node IDs as strings, which the handlers turn back into IDs with
        /// Convert.ToInt32 to look up NodeBusinessLogic.TreeNodes. MainForm_Load passes this field
        /// by reference to BLShared.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTree utMainTree;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        /// <summary>
        /// Rows carry CategoryID and MeasurementID cells. MeasureEdit opens the LUBEsense editor
        /// for rows of the LubeStaticFullMeasureViewList band and frmMeasurement for any other
        /// band.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ugMeasurementList;
        /// <summary>
        /// The saved selected tab is restored only when its index is below Tabs.Count, so an index
        /// 3 saved for a pane that now has 3 tabs is ignored.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl utabTopPane;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private System.Windows.Forms.Panel pBottomPane;
        /// <summary>
        /// Restored the same way as the top pane, from the layout's BottomTabSelectedIndex.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl utBottomPane;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        /// <summary>
        /// Made visible with txtDavFilter set to the saved filter when the layout has FilterVisible
        /// equal to 1 and belongs to the open database.
        /// </summary>
        private System.Windows.Forms.Panel pDavFilter;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDavFilter;
        private Infragistics.Win.Misc.UltraButton cmdCloseFilter;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ueBottomPaneGroup;
        private System.Windows.Forms.Panel pNavMaster;
        private System.Windows.Forms.Panel pNavigation;
        /// <summary>
        /// Handed to Navigation.Navigator in MainForm_Load together with Navigator_MouseClick.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
        private System.Windows.Forms.Panel pFullPath;
        private System.Windows.Forms.ContextMenuStrip cntNavigationPanel;
        private System.Windows.Forms.ToolStripMenuItem loadAllPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator11;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator13;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator18;
        private System.Windows.Forms.ToolStripMenuItem moveHereToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator20;
        private System.Windows.Forms.ToolStripMenuItem selectParentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator32;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.Panel pGotoParent;
        private System.Windows.Forms.ContextMenuStrip cntMeasure;
        private System.Windows.Forms.ToolStripMenuItem cntMeasureEdit;
        private System.Windows.Forms.ToolStripMenuItem cntMeasureDelete;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuSysExit;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem topPaneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomPaneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightPaneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuTreeNode;
        private System.Windows.Forms.ToolStripMenuItem mnuTvCreateNode;
        private System.Windows.Forms.ToolStripMenuItem mnuTvNewNode;
        private System.Windows.Forms.ToolStripMenuItem mnuTvEdit;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnuTvCut;
        private System.Windows.Forms.ToolStripMenuItem mnuTvCopy;
        /// <summary>
        /// Enabled with cntPaste only on a node that takes children, only while a cut or copy is
        /// held, and not on the source node itself.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuTvPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuTvDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuUtilities;
        private System.Windows.Forms.ToolStripMenuItem databseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator21;
        private System.Windows.Forms.ToolStripMenuItem restoreDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator31;
        private System.Windows.Forms.ToolStripMenuItem tsmLanguage;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuDefaultSettings;
        private System.Windows.Forms.ToolStripMenuItem basicTrendingGraphToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator26;
        private System.Windows.Forms.ToolStripMenuItem mnuDatabaseSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuDevice;
        private System.Windows.Forms.ToolStripMenuItem mnuDownloadFromGARRALIA340ToPC;
        private System.Windows.Forms.ToolStripMenuItem mnuUploadFromPCToGARRALIA340;
        private System.Windows.Forms.ToolStripMenuItem mnuUpdateFirmware;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuLicenceSetup;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator17;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cntTreeView;
        private System.Windows.Forms.ToolStripMenuItem cntAddNew;
        private System.Windows.Forms.ToolStripMenuItem cntNewTreeNode;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator5;
        private System.Windows.Forms.ToolStripMenuItem cntEdit;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cntCut;
        private System.Windows.Forms.ToolStripMenuItem cntCopy;
        /// <summary>
        /// Copy with data. It is enabled whenever cut and copy are, but it has no main-menu
        /// counterpart in ShowTreeMenuItem. Its click reads the branch into DataTransfer at once.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem cntCopyAll;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator24;
        private System.Windows.Forms.ToolStripMenuItem cntPaste;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator16;
        private System.Windows.Forms.ToolStripMenuItem mnuExpandAll;
        private System.Windows.Forms.ToolStripMenuItem mnuCollapseAll;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator14;
        /// <summary>
        /// Enabled with mnuTvDelete for any node that is not the rescue database or the DM branch.
        /// Deleting a database resets _ActiveNodeKey to 0 and rebuilds the whole tree.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem cntDelete;
        /// <summary>
        /// Panes are looked up by the keys dTopPane, dBotPane and dRightPane. IsPaneOpen treats a
        /// missing pane as closed. The saved XML layout is loaded only when the layout's
        /// DockManagerVersion matches.
        /// </summary>
        private Infragistics.Win.UltraWinDock.UltraDockManager udmDocManager;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _MainFormAutoHideControl;
        /// <summary>
        /// MainForm_Load fills the kDBHost, kDevice, kDate and kTime panels once, with the date and
        /// time in the "d" and "t" formats of BLShared.CurrentCulture.
        /// </summary>
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar usStateBar;
        /// <summary>
        /// The live tile view is opened with this form as its MdiParent, so this manager shows it
        /// as a tab.
        /// </summary>
        private Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager utmMidiManager;
        private System.Windows.Forms.ContextMenuStrip cntNavPoint;
        private System.Windows.Forms.ToolStripMenuItem moveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator19;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem2;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private Infragistics.Win.Misc.UltraDesktopAlert desktopAlert;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea9;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;

        #endregion
    }
}
