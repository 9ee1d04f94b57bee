using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite
{
    /// <summary>
    /// Start and end of the main window, the asset tree, the node and measurement dialogs, cut,
    /// copy and paste, the readings matrix and the picture navigator.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Members

        private Navigation.Navigator _Navigator;

        /// <summary>
        /// What the user copied or cut for pasting into another data folder; frmNodeList hands it
        /// to SetTransferCacheForPaste before it moves the session to the other folder.
        /// </summary>
        public InformationCopyTypes CopyType { get; private set; } = InformationCopyTypes.None;
        public bool CopyWithData { get; private set; }
        public UltraTreeNode TreeBranchToPaste { get; private set; }

        #endregion

        #region Start and end

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                Log.Instance.LogMsg(_ResManager.GetString("z_msgsplashloadinterface", BLShared.CurrentUICulture), Log.Level.SplashMessage);

                usStateBar.Panels["kDBHost"].Text = _ResManager.GetString("z_txtdbserver", BLShared.CurrentUICulture) + " " + DAShared.ConnectionSettings.ServerHost;
                usStateBar.Panels["kDevice"].Text = _ResManager.GetString("z_msgnodevice", BLShared.CurrentUICulture);
                usStateBar.Panels["kDate"].Text = DateTime.Now.ToString("d", BLShared.CurrentCulture);
                usStateBar.Panels["kTime"].Text = DateTime.Now.ToString("t", BLShared.CurrentCulture);

                _Navigator = new Navigation.Navigator(ultraPictureBox1, Navigator_MouseClick);
                // The business classes find the tree's node paths through this reference.
                BLShared.SetRefutMainTree(ref utMainTree);

                Log.Instance.LogMsg(_ResManager.GetString("z_msgsplashloaddefault", BLShared.CurrentUICulture), Log.Level.SplashMessage);
                new NodeBusinessLogic().LoadDefaultDatabase(DAShared.ConnectionSettings.Schema);

                // The dock file is only read back when it was written by this dock manager version,
                // and the node state only when it was saved for the database now opened.
                Log.Instance.LogMsg(_ResManager.GetString("z_msgsplashloadlayout", BLShared.CurrentUICulture), Log.Level.SplashMessage);
                LayoutConfig layout = BLShared.LayoutSettings;
                bool sameDatabase = false;
                if (layout != null)
                {
                    if (layout.DockManagerVersion == BLShared.DocManagerVersion && File.Exists(BLShared.UserDockConfigFileName))
                    {
                        udmDocManager.LoadFromXML(BLShared.UserDockConfigFileName);
                    }
                    utMainTree.NodeConnectorStyle = layout.ConnectorStyle;
                    if (layout.TopTabSelectedIndex < utabTopPane.Tabs.Count)
                        utabTopPane.Tabs[layout.TopTabSelectedIndex].Selected = true;
                    if (layout.BottomTabSelectedIndex < utBottomPane.Tabs.Count)
                        utBottomPane.Tabs[layout.BottomTabSelectedIndex].Selected = true;

                    sameDatabase = ValidateLayoutSettings(layout.DatabaseNode);
                    if (sameDatabase)
                    {
                        _ExpandedList = layout.NodeExpanded;
                        _170ExpandedList = layout.Expanded170;
                        _270ExpandedList = layout.Expanded270;
                        _MeasureExpandedList = layout.MeasureExpanded;
                        _ActiveNodeKey = layout.SelectedNodeID.GetValueOrDefault();
                    }
                }
                ArrangeMenus();

                Log.Instance.LogMsg(_ResManager.GetString("z_msgsplashapplayout", BLShared.CurrentUICulture), Log.Level.SplashMessage);
                DisplayDefaultDatabaseTree();
                if (sameDatabase)
                {
                    SelectMeasurement(layout.MeasureSelected, layout.MeasureActive);
                    if (layout.FilterVisible == 1)
                    {
                        pDavFilter.Visible = true;
                        txtDavFilter.Text = layout.MeasureFilter;
                    }
                }

                // Startup ends here: the splash that PredMainStart opened goes, and the window that
                // Main started minimized comes up.
                foreach (Form openForm in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (openForm is Base_Forms.SplashForm)
                        openForm.Close();
                }
                WindowState = FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                DisplayException(ex, "MainForm_Load(object sender, EventArgs e)");
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveDockControlSettings();
                SaveCurrentUIView();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "MainForm_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            // Closing the main window saves the layout in MainForm_FormClosing and ends
            // Application.Run.
            Close();
        }

        /// <summary>
        /// The View menu checks follow the panes restored from the dock layout.
        /// </summary>
        private void ArrangeMenus()
        {
            topPaneToolStripMenuItem.Checked = IsPaneOpen("dTopPane");
            bottomPaneToolStripMenuItem.Checked = IsPaneOpen("dBotPane");
            rightPaneToolStripMenuItem.Checked = IsPaneOpen("dRightPane");
        }

        private bool IsPaneOpen(string Key)
        {
            return udmDocManager.ControlPanes[Key] != null && !udmDocManager.ControlPanes[Key].Closed;
        }

        private void DisplayException(Exception Err, string FunctionName)
        {
            string Message = _ResManager.GetString("z_msgmainerror", BLShared.CurrentUICulture);
            string Caption = _ResManager.GetString("z_capmainerror", BLShared.CurrentUICulture);
            Log.Instance.LogMsg(Err.Message + ": Module Name - Main Form" + " : FunctionName - " + FunctionName, Log.Level.Error);
            MessageBox.Show(Message + "\n\n" + Err.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Serialises database reads of the business classes across threads. The wait has no time
        /// limit, so the callers' release in finally always releases an owned mutex.
        /// </summary>
        public static bool WaitMutex()
        {
            return mut.WaitOne();
        }

        public static void ReleaseMutex()
        {
            mut.ReleaseMutex();
        }

        #endregion

        #region Tree

        /// <summary>
        /// Rebuilds the tree: the current database with its branch, then the rescue database, and
        /// loads the node of _ActiveNodeKey, or the first root when that node is gone.
        /// </summary>
        private void DisplayDefaultDatabaseTree()
        {
            try
            {
                utMainTree.Nodes.Clear();
                if (BLShared.CurrentDatabaseID.HasValue)
                {
                    DatabaseView databaseView = NodeBusinessLogic.TreeNodes[BLShared.CurrentDatabaseID.Value] as DatabaseView;
                    if (databaseView != null)
                    {
                        UltraTreeNode root = NewTreeNode(databaseView);
                        utMainTree.Nodes.Add(root);
                        LoadChildNodes(root);
                    }
                }
                LoadRescueTree(NodeBusinessLogic.TreeNodes, false, null);

                UltraTreeNode activeNode = utMainTree.GetNodeByKey(_ActiveNodeKey.ToString());
                if (activeNode == null && utMainTree.Nodes.Count > 0)
                    activeNode = utMainTree.Nodes[0];
                if (activeNode != null)
                    LoadDataForSelectedNode(activeNode);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "DisplayDefaultDatabaseTree()");
            }
        }

        /// <summary>
        /// Adds the rescue database as a root after the current database, only while it holds
        /// nodes. It opens expanded when Expand is set or when PreviousRescueNode, the root it
        /// replaces, was expanded.
        /// </summary>
        private void LoadRescueTree(Hashtable NodeList, bool Expand, UltraTreeNode PreviousRescueNode)
        {
            if (!BLShared.RescueDatabaseID.HasValue)
                return;
            DatabaseView rescueView = NodeList[BLShared.RescueDatabaseID.Value] as DatabaseView;
            if (rescueView == null || rescueView.ChildNodes.Count == 0)
                return;

            UltraTreeNode rescueNode = NewTreeNode(rescueView);
            utMainTree.Nodes.Add(rescueNode);
            LoadChildNodes(rescueNode);
            if (Expand || (PreviousRescueNode != null && PreviousRescueNode.Expanded))
                rescueNode.Expanded = true;
        }

        private void LoadChildNodes(int NodeID)
        {
            UltraTreeNode node = utMainTree.GetNodeByKey(NodeID.ToString());
            if (node != null)
                LoadChildNodes(node);
        }

        /// <summary>
        /// Rebuilds the branch under ParentNode from NodeBusinessLogic.TreeNodes, children in their
        /// node order, and expands the nodes kept in _ExpandedList.
        /// </summary>
        private void LoadChildNodes(UltraTreeNode ParentNode)
        {
            ParentNode.Nodes.Clear();
            NodeBaseView parentView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(ParentNode.Key)] as NodeBaseView;
            if (parentView == null)
                return;

            List<NodeBaseView> children = parentView.ChildNodes
                .Select(id => NodeBusinessLogic.TreeNodes[id] as NodeBaseView)
                .Where(view => view != null)
                .OrderBy(view => view.NodeOrder.GetValueOrDefault())
                .ToList();
            foreach (NodeBaseView childView in children)
            {
                UltraTreeNode childNode = NewTreeNode(childView);
                ParentNode.Nodes.Add(childNode);
                LoadChildNodes(childNode);
            }
            if (_ExpandedList.Contains(ParentNode.Key))
                ParentNode.Expanded = true;
        }

        /// <summary>
        /// A tree node keyed by the node ID: database icon or node icons on the left, and for a
        /// measurement point without measurements the empty-measurement icon on the right.
        /// </summary>
        private UltraTreeNode NewTreeNode(NodeBaseView View)
        {
            UltraTreeNode node = new UltraTreeNode(View.NodeID.ToString(), View.NodeName);
            DatabaseView databaseView = View as DatabaseView;
            TreeNodeView treeNodeView = View as TreeNodeView;
            CategoryView categoryView = View as CategoryView;
            if (databaseView != null && databaseView.DatabaseIcon != null)
            {
                node.LeftImages.Add(databaseView.DatabaseIcon.SystemImage);
            }
            else if (treeNodeView != null)
            {
                for (int i = 0; i < treeNodeView.NodeIcons.Count; i++)
                    node.LeftImages.Add(treeNodeView.NodeIcons[i].SystemImage);
            }
            else if (categoryView != null)
            {
                MeasurementBusinessLogic measurementManager = new MeasurementBusinessLogic(Convert.ToInt32(categoryView.NodeID), categoryView.CategorySensor.SensorGroupType);
                if (!measurementManager.IsMeasurementAvailable())
                    node.RightImages.Add(ImageBusinessLogic.EmptyMeasureIcon.SystemImage);
            }
            return node;
        }

        /// <summary>
        /// Enables the node commands (menu, context menu and their keys) for the active node. The
        /// roots, the rescue database and the DM branch are never cut or copied, as in drag and
        /// drop, and only a node that takes children receives a paste or a new node.
        /// </summary>
        private void ShowTreeMenuItem()
        {
            if (utMainTree.ActiveNode == null)
                return;

            NodeBaseView view = NodeBusinessLogic.TreeNodes[Convert.ToInt32(utMainTree.ActiveNode.Key)] as NodeBaseView;
            bool isReserved = view == null ||
                view.NodeName.ToLower() == BLShared.RescueDatabaseName.ToLower() ||
                view.NodeName.ToLower() == BLShared.DMBranchNodeName.ToLower();
            bool canMove = !isReserved && !utMainTree.ActiveNode.IsRootLevelNode;
            bool takesChildren = view != null && view.TreeNodeType != NodeBusinessLogic.TreeNodeTypes.Category;

            cntNewTreeNode.Enabled = mnuTvNewNode.Enabled = takesChildren && !isReserved;
            cntEdit.Enabled = mnuTvEdit.Enabled = !isReserved;
            cntDelete.Enabled = mnuTvDelete.Enabled = !isReserved;
            cntCut.Enabled = mnuTvCut.Enabled = canMove;
            cntCopy.Enabled = mnuTvCopy.Enabled = canMove;
            cntCopyAll.Enabled = canMove;
            cntPaste.Enabled = mnuTvPaste.Enabled = takesChildren && _SourceNodeID.HasValue &&
                _CopyType != NodeBusinessLogic.CopyTypes.None && utMainTree.ActiveNode.Key != _SourceNodeID.ToString();
        }

        /// <summary>
        /// Shows or hides a node with its whole branch; a cut branch stays hidden until it is
        /// pasted or the cut is cancelled with Escape.
        /// </summary>
        private void ShowHideTreeBranch(UltraTreeNode Node, bool Show)
        {
            if (Node == null)
                return;
            Node.Visible = Show;
            foreach (UltraTreeNode child in Node.Nodes)
                ShowHideTreeBranch(child, Show);
        }

        #endregion

        #region Nodes

        /// <summary>
        /// A new area under a database, or a new measurement point under an area.
        /// </summary>
        private void CreateTreeNode(object sender, EventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                    return;
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                    return;

                int ParentID = Convert.ToInt32(utMainTree.ActiveNode.Key);
                NodeBaseView parentView = NodeBusinessLogic.TreeNodes[ParentID] as NodeBaseView;
                if (parentView == null)
                    return;

                if (parentView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                {
                    frmTreeNode objTreeNode = new frmTreeNode(BLShared.UIModes.NewEntry, ParentID);
                    objTreeNode.ShowDialog();
                    if (objTreeNode.CurrentStatus == BLShared.UIStatus.Completted && objTreeNode.TreeNodeID.HasValue)
                    {
                        AddTreeNode(ParentID, objTreeNode.TreeNodeID.Value);
                        LoadDataForSelectedNode(objTreeNode.TreeNodeID.Value);
                    }
                }
                else if (parentView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                {
                    frmCategory objCategory = new frmCategory(BLShared.UIModes.NewEntry, ParentID);
                    objCategory.ShowDialog();
                    if (objCategory.CurrentStatus == BLShared.UIStatus.Completted && objCategory.MeasurementNodeID.HasValue)
                    {
                        LoadChildNodes(utMainTree.ActiveNode);
                        LoadDataForSelectedNode(objCategory.MeasurementNodeID.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "CreateTreeNode(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The menu and context-menu Edit; EditTreeNode(int NodeID) refreshes an edited area.
        /// </summary>
        private void EditTreeNode(object sender, EventArgs e)
        {
            if (utMainTree.ActiveNode != null)
                EditNode(utMainTree.ActiveNode.Key);
        }

        /// <summary>
        /// Opens frmDatabase, frmTreeNode or frmCategory for the node's type and refreshes the tree
        /// after a save.
        /// </summary>
        private void EditNode(string NodeKey)
        {
            try
            {
                if (string.IsNullOrEmpty(NodeKey))
                    return;
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                    return;

                int NodeID = Convert.ToInt32(NodeKey);
                NodeBaseView view = NodeBusinessLogic.TreeNodes[NodeID] as NodeBaseView;
                if (view == null)
                    return;

                BLShared.UIStatus status = BLShared.UIStatus.None;
                switch (view.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        frmDatabase objDatabase = new frmDatabase(BLShared.UIModes.EditEntry, NodeID, DAShared.SessionSchema);
                        objDatabase.ShowDialog();
                        status = objDatabase.CurrentStatus;
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        frmTreeNode objTreeNode = new frmTreeNode(BLShared.UIModes.EditEntry, Convert.ToInt32(view.ParentID), NodeID);
                        objTreeNode.ShowDialog();
                        status = objTreeNode.CurrentStatus;
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.Category:
                        frmCategory objCategory = new frmCategory(BLShared.UIModes.EditEntry, Convert.ToInt32(view.ParentID), NodeID);
                        objCategory.ShowDialog();
                        status = objCategory.CurrentStatus;
                        break;
                }
                if (status != BLShared.UIStatus.Completted)
                    return;

                if (view is TreeNodeView)
                {
                    EditTreeNode(NodeID);
                }
                else
                {
                    UltraTreeNode node = utMainTree.GetNodeByKey(NodeKey);
                    if (node != null)
                    {
                        if (node.Text != view.NodeName)
                        {
                            node.Text = view.NodeName;
                            MeasurementBusinessLogic.RefreshMeasurementViewFullPath(NodeID);
                        }
                        LoadDataForSelectedNode(node);
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "EditNode(string NodeKey)");
            }
        }

        private void DeleteTreeNode(object sender, EventArgs e)
        {
            DeleteNode();
        }

        /// <summary>
        /// Deletes the active node after the business logic's confirmation; a database goes with
        /// its whole tree.
        /// </summary>
        private void DeleteNode()
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                    return;
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                    return;

                int NodeID = Convert.ToInt32(utMainTree.ActiveNode.Key);
                NodeBaseView view = NodeBusinessLogic.TreeNodes[NodeID] as NodeBaseView;
                if (view == null)
                    return;
                int ParentID = Convert.ToInt32(view.ParentID);

                NodeBusinessLogic nodeManager = new NodeBusinessLogic();
                if (view.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                {
                    if (!nodeManager.DeleteDatabase(NodeID))
                        return;
                    _ActiveNodeKey = 0;
                    DisplayDefaultDatabaseTree();
                }
                else
                {
                    if (!nodeManager.DeleteTreeNode(NodeID))
                        return;
                    DeleteNode(ParentID, NodeID);
                }
                if (_SourceNodeID == NodeID)
                    ClearCopy();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "DeleteNode()");
            }
        }

        #endregion

        #region Cut, copy and paste

        private void CutTreeNode(object sender, EventArgs e)
        {
            try
            {
                CutNode();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "CutTreeNode(object sender, EventArgs e)");
            }
        }

        private void CopyTreeNode(object sender, EventArgs e)
        {
            try
            {
                CopyNode();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "CopyTreeNode(object sender, EventArgs e)");
            }
        }

        private void PasteTreeNode(object sender, EventArgs e)
        {
            try
            {
                Paste();
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                DisplayException(ex, "PasteTreeNode(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Copy with the measurements: the branch and its data are read into DataTransfer now.
        /// </summary>
        private void cntCopyAll_Click(object sender, EventArgs e)
        {
            try
            {
                CopyNode();
                CopyWithData = true;
                Cursor = Cursors.WaitCursor;
                SetTransferCacheForPaste(CopyType, CopyWithData, TreeBranchToPaste);
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                DisplayException(ex, "cntCopyAll_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The cut branch is hidden until it is pasted, and the parent becomes the active node.
        /// </summary>
        private void CutNode()
        {
            UltraTreeNode node = utMainTree.ActiveNode;
            if (node == null || node.Parent == null)
                return;
            Remember(node, NodeBusinessLogic.CopyTypes.Cut);
            ShowHideTreeBranch(node, false);
            LoadDataForSelectedNode(node.Parent);
        }

        private void CopyNode()
        {
            if (utMainTree.ActiveNode == null)
                return;
            Remember(utMainTree.ActiveNode, NodeBusinessLogic.CopyTypes.Copy);
            ShowTreeMenuItem();
        }

        private void Remember(UltraTreeNode Node, NodeBusinessLogic.CopyTypes Type)
        {
            ClearCopy();
            _CopyType = Type;
            _SourceNodeID = Convert.ToInt32(Node.Key);
            CopyType = InformationCopyTypes.Tree;
            TreeBranchToPaste = Node;
        }

        /// <summary>
        /// Forgets the copied or cut node; a cut branch that was not pasted shows again.
        /// </summary>
        private void ClearCopy()
        {
            if (_CopyType == NodeBusinessLogic.CopyTypes.Cut && _SourceNodeID.HasValue)
                ShowHideTreeBranch(utMainTree.GetNodeByKey(_SourceNodeID.ToString()), true);
            _CopyType = NodeBusinessLogic.CopyTypes.None;
            _SourceNodeID = null;
            CopyType = InformationCopyTypes.None;
            CopyWithData = false;
            TreeBranchToPaste = null;
            if (DataTransfer.Instance.SchemaName != string.Empty)
                DataTransfer.Instance.Clean();
        }

        /// <summary>
        /// Reads the branch (and with CopyWithData its measurements) into DataTransfer, with the
        /// number of child levels and the type of the deepest level that DataTransfer checks
        /// against the paste target.
        /// </summary>
        public void SetTransferCacheForPaste(InformationCopyTypes CopyType, bool CopyWithData, UltraTreeNode TreeBranch)
        {
            if (CopyType != InformationCopyTypes.Tree || TreeBranch == null)
                return;

            int depth = 0;
            NodeBaseView lastView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(TreeBranch.Key)] as NodeBaseView;
            List<UltraTreeNode> branch = new List<UltraTreeNode>();
            GetBranchList(TreeBranch, branch);
            foreach (UltraTreeNode node in branch)
            {
                if (node.Level - TreeBranch.Level > depth)
                {
                    depth = node.Level - TreeBranch.Level;
                    lastView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(node.Key)] as NodeBaseView;
                }
            }
            DataTransfer.Instance.PrepareDataForPaste(Convert.ToInt32(TreeBranch.Key), depth, lastView.TreeNodeType, _CopyType, CopyWithData);
        }

        /// <summary>
        /// Pastes the copied or cut node under the active node. A branch read into DataTransfer
        /// (copied with its data, or taken from another data folder) goes through DataTransfer;
        /// otherwise NodeBusinessLogic.PasteNode moves or copies it, as drag and drop does.
        /// </summary>
        private void Paste()
        {
            UltraTreeNode target = utMainTree.ActiveNode;
            if (target == null || !_SourceNodeID.HasValue || _CopyType == NodeBusinessLogic.CopyTypes.None)
                return;
            if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                return;

            int TargetID = Convert.ToInt32(target.Key);
            bool levelsValid;
            bool pasted = false;
            Cursor = Cursors.WaitCursor;
            if (DataTransfer.Instance.SchemaName != string.Empty)
            {
                // ErrorCode 0 is a branch too deep for the target; other refusals are of type or name.
                bool valid = DataTransfer.Instance.IsValidPaste(target.Level, TargetID);
                levelsValid = valid || DataTransfer.Instance.ErrorCode != 0;
                if (valid)
                {
                    DataTransfer.Instance.Paste(TargetID, Convert.ToInt32(target.RootNode.Key), CopyWithData);
                    new NodeBusinessLogic().FillNodeList(TargetID);
                    pasted = true;
                }
            }
            else
            {
                UltraTreeNode source = utMainTree.GetNodeByKey(_SourceNodeID.ToString());
                levelsValid = source == null || IsValidDepth(target, source);
                if (levelsValid)
                    pasted = new NodeBusinessLogic().PasteNode(_SourceNodeID.Value, TargetID, _CopyType, NodeBusinessLogic.PasteTypes.Default);
            }
            Cursor = Cursors.Default;

            if (!pasted)
            {
                string key = levelsValid ? "invalidpaste" : "invalidpastelevels";
                MessageBox.Show(_ResManager.GetString("z_msg" + key, BLShared.CurrentUICulture).Replace("\\n", "\n"),
                    _ResManager.GetString("z_cap" + key, BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (_CopyType == NodeBusinessLogic.CopyTypes.Cut)
            {
                UltraTreeNode source = utMainTree.GetNodeByKey(_SourceNodeID.ToString());
                if (source != null)
                    source.Remove();
                ClearCopy();
            }
            LoadChildNodes(target);
            LoadDataForSelectedNode(target);
        }

        #endregion

        #region Measurements

        private void cntMeasureEdit_Click(object sender, EventArgs e)
        {
            try
            {
                MeasureEdit();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "cntMeasureEdit_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Opens the active measurement in frmMeasurementLubeSense (LUBEsense readings) or
        /// frmMeasurement, and after a save reloads the list with the same rows selected.
        /// </summary>
        private void MeasureEdit()
        {
            try
            {
                if (ugMeasurementList.ActiveRow == null || !ugMeasurementList.ActiveRow.Cells.Exists("MeasurementID"))
                    return;
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                    return;

                int CategoryID = Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString());
                int MeasurementID = Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString());
                List<string> selected = GetSelectedMeasurementRows();
                string active = GetActiveMeasurement();
                MeasurementNode category = new NodeBusinessLogic().RetrieveCategory(CategoryID);

                BLShared.UIStatus status;
                if (ugMeasurementList.ActiveRow.Band.Key.Equals("LubeStaticFullMeasureViewList"))
                {
                    frmMeasurementLubeSense objMeasurement = new frmMeasurementLubeSense(BLShared.UIModes.EditEntry, category, MeasurementID);
                    objMeasurement.ShowDialog();
                    status = objMeasurement.CurrentStatus;
                }
                else
                {
                    frmMeasurement objMeasurement = new frmMeasurement(BLShared.UIModes.EditEntry, category, MeasurementID);
                    objMeasurement.ShowDialog();
                    status = objMeasurement.CurrentStatus;
                }

                if (status == BLShared.UIStatus.Completted)
                {
                    MeasurementBusinessLogic.RefershMeasurementViews(CategoryID);
                    LoadMeasurements();
                    SelectMeasurement(selected, active);
                    LoadMatrix(utMainTree.ActiveNode.Key);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "MeasureEdit()");
            }
        }

        #endregion

        #region Readings matrix

        /// <summary>
        /// Shows the readings matrix of the node in the live tile view, which opens as a tab the
        /// first time.
        /// </summary>
        private void LoadMatrix(string NodeKey)
        {
            try
            {
                if (string.IsNullOrEmpty(NodeKey))
                    return;
                if (_LiveTileViewForm == null || _LiveTileViewForm.IsDisposed)
                {
                    _LiveTileViewForm = new LiveTileView.LiveTileViewForm();
                    _LiveTileViewForm.MdiParent = this;
                    _LiveTileViewForm.Text = _ResManager.GetString("z_txtquickview", BLShared.CurrentUICulture);
                    IsQuickView = true;
                    _LiveTileViewForm.Show();
                }
                _LiveTileViewForm.LoadMatrix(Convert.ToInt32(NodeKey));
            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadMatrix(string NodeKey)");
            }
        }

        /// <summary>
        /// The matrix of the measurement point with the wave file of one of its measurements.
        /// </summary>
        private void LoadMatrix(int CategoryID, int MeasurementID)
        {
            LoadMatrix(CategoryID.ToString());
            try
            {
                if (_LiveTileViewForm != null && !_LiveTileViewForm.IsDisposed)
                    _LiveTileViewForm.LoadDynamic(CategoryID, MeasurementID, 1);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadMatrix(int CategoryID, int MeasurementID)");
            }
        }

        #endregion
    }
}
