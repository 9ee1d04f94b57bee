/*
 * Keeps a static in-memory tree of node view objects in step with node changes, runs version-step
 * schema scripts, and inserts database nodes into the nodes table. TreeNodes maps integer node IDs
 * to view objects, and each view's ChildNodes list holds the IDs of its children, so the add,
 * modify and remove methods edit both the table and the parent's list and then set
 * TreeNodeListChanged. AddCategory puts each new category view into both TreeNodes and
 * CategoryViews. The SaveDatabaseNode overloads write a database node either with a hand-built SQL
 * insert on SQLite or through PersistenceFacade on other database types, save its icon in the same
 * transaction, and return the new ID. Failures in the view methods are rethrown as
 * GARRALIAException, while the save methods roll back where they own the transaction and rethrow.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using UltraWave_Suite.Node;
using UltraWave_Suite;
using System.Transactions;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Views.TreeView;
using UltraWave_Suite.Persistency.DAL;


namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : Database.DataAccess
    {
        #region code


        /// <summary>
        /// Runs the schema script that belongs to one version step. Returns true only when a
        /// non-empty script was built and executed. Versions with no script here, or not listed at
        /// all, return false and change nothing. Any failure is rethrown as GARRALIAException carrying
        /// only the original message.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool result = false;
                string sSQL = string.Empty;

                // Each listed case hands the step to one script builder. Cases that only break
                // leave sSQL empty, and so do values with no case at all.
                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.Include_Root_Parent_2009Apr10:
                        sSQL =  Include_Root_Parent_2009Apr10();
                        break;

                    case BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                        sSQL =  Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17();
                        break;

                    case BLShared.UASVersions.Update_MeasurementNodes_names_and_Add_speed_for_vib_dyn_2012November16:
                        sSQL =  UpdateCategoryDetail_2012November16();
                        break;

                    case BLShared.UASVersions.Update_root_parent_id_2013February15:
                        sSQL = Update_root_parent_id_2013February15();
                        break;

                    case BLShared.UASVersions.Update_ParaDish1_Default_Mixer_2014December12:
                        sSQL = Update_ParaDish1_Default_Mixer_2014December12();
                        break;

                    case BLShared.UASVersions.Update_CategoryDetails_Columns_2014December12:
                        sSQL = Update_CategoryDetails_Columns_2014December12();
                        break;

                    case BLShared.UASVersions.Add_Indexes_2016January11:
                        sSQL = Add_Indexes_2016January11();
                        break;

                    case BLShared.UASVersions.Modify_Paradish1_Mixer_Filter_2016March21:
                        sSQL = Modify_Paradish1_Mixer_Filter_2016March21();
                        break;

                    case BLShared.UASVersions.Add_LubeCheckerPro_Management_2016May24:
                        sSQL = Add_LubeCheckerPro_Management_2016May24();
                        break;

                    case BLShared.UASVersions.Update_CategoryDetails_Recordtime_2016November04:
                        sSQL = Update_CategoryDetails_Recordtime_2016November04();
                        break;

                    case BLShared.UASVersions.Add_Column_stop_at_max_grease_2017February14:
                        sSQL = Add_Column_stop_at_max_grease_2017Feb14();
                        break;

                    case BLShared.UASVersions.Rename_LubeSense1_2017February14:
                        sSQL = Rename_LubeSense1_Node_Name();
                        break;

                    // This case joins seven fragments into one batch in this order. The foreign
                    // key is added first, then the column removal and the new columns, and the
                    // update that fills greasegun_id runs last, after the column it writes has
                    // been added.
                    case BLShared.UASVersions.Apply_LubeExpert_Changes_2018January15:
                        sSQL = Add_fk_grease_constraint_2018Jan15();
                        sSQL += Remove_Column_stop_at_max_grease_2018Jan15();
                        sSQL += Add_Column_delay_activated_2018Jan15();
                        sSQL += Add_Column_grease_qty_before_start_2018Jan15();
                        sSQL += Add_Column_nb_shot_before_start_2018Jan15();
                        sSQL += Add_Column_greasegun_id_2018Jan15();
                        sSQL += Update_CategoryDetails_Set_greasegun_id_2018Jan15();
                        break;

                    case BLShared.UASVersions.Update_root_parent_id_2018LMarch02:
                        sSQL = Update_root_parent_id_2018March02();
                        break;

                    // The cases from here down build no script in this class. They reach the empty
                    // check with sSQL unchanged and end with a false result.
                    case BLShared.UASVersions.Add_SpecialFFTFunction_Column_To_FFTComments_2014May06:
                        break;

                    case BLShared.UASVersions.Add_FlexID2_RS2NL_RS2T_sensors:
                        break;

                    case BLShared.UASVersions.Modify_Graph_Settings_For_LubeSense_2016July07:
                        break;

                    case BLShared.UASVersions.Add_LUBExpert_Mode_SystemSetting_2016December08:
                        break;

                    case BLShared.UASVersions.Add_Frequency_Units_2017November14:
                        break;

                    case BLShared.UASVersions.UpdateWindowingSettings_2017December26:
                        break;
                }

                // The whole batch goes to AttachAndExecuteSQL in a single call. result turns true
                // only after that call returns without throwing.
                if (sSQL != string.Empty)
                {
                    AttachAndExecuteSQL(sSQL);
                    result = true;
                }
                return result;
            }
            catch(Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }       
        }


        #region efficient implementation of treenodeview
        // efficient implementation of treenodeview - start

        public static bool TreeNodeListChanged
        {
            // The flag is static and shared by every instance. The view methods here only ever set
            // it to true, and no method in this part sets it back to false.
            get { return _TreeNodeListChanged; }
            set { _TreeNodeListChanged = value; }
        }

        /// <summary>
        /// Contains node view models for the tree view of projects
        /// </summary>
        public static Hashtable TreeNodes
        {
            // Keys are integer node IDs, and values are view objects such as DatabaseView,
            // TreeNodeView and CategoryView. The methods below read them back through as-casts to
            // NodeBaseView or the concrete view type. Because the table is static, every
            // NodeDataAccess instance shares one table.
            get { return _TreeNodeList; }
        }

        /// <summary>
        /// Contains CategoryView to get an up-to-date list of categories in the whole app session.
        /// </summary>
        /// <remarks>
        /// These instance are created in the <see cref="TreeNodes"/> hash table as well.
        /// <see cref="List{CategoryView}"/> implementation has been preferred due to many foreach code blocks done when dealing with existing categories.
        /// </remarks>
        public static List<CategoryView> CategoryViews
        {
            // The list is static and shared in the same way as TreeNodes. AddCategory adds each
            // category view to both, as the same object.
            get { return _CategoryViewList; }
        }


        /// <summary>
        /// Only the name is copied from CurrentDatabase into the cached view, and the flag is set.
        /// It returns false when the ID is absent or maps to a view of another type, because the
        /// as-cast then yields null.
        /// </summary>
        private bool ModifyDatabase(DatabaseNode CurrentDatabase)
        {
            try
            {
                DatabaseView   DatabaseView =  TreeNodes[Convert.ToInt32(CurrentDatabase.NodeID)] as DatabaseView;

                if (DatabaseView != null)
                {
                    DatabaseView.NodeName                   =   CurrentDatabase.NodeName;

                    TreeNodeListChanged                     =   true;

                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "UpdateDatabase(Database CurrentDatabase)");
            }
        }


        /// <summary>
        /// Copies ID, order, parent, both names, node type, navigation image and icons from the
        /// business node onto the view. It returns true or throws, so callers that ignore the
        /// result lose nothing.
        /// </summary>
        private bool PrepareTreeNodeView(TreeNodeView NodeView, TreeNode CurrentTreeNode)
        {
            try
            {
                NodeView.NodeID                 = CurrentTreeNode.NodeID;
                NodeView.NodeOrder              = CurrentTreeNode.NodeOrder;
                NodeView.ParentID               = CurrentTreeNode.ParentID;
                NodeView.NodeName               = CurrentTreeNode.NodeName;
                NodeView.NodeName170            = CurrentTreeNode.NodeName170;
                NodeView.TreeNodeType           = CurrentTreeNode.TreeNodeType;
                NodeView.NavigationImage        = CurrentTreeNode.NavigationImage;
                NodeView.NodeIcons              = CurrentTreeNode.NodeIcons;

                return true;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "PrepareTreeNodeView(TreeNodeView NodeView, TreeNode CurrentTreeNode)");
            }
        }

        /// <summary>
        /// The parent must already be cached, otherwise nothing is added and false is returned, so
        /// a subtree has to be added parent first. Example: adding node 40 under parent 7 stores
        /// the view under key 40, appends 40 to view 7's ChildNodes, and marks 7 as holding tree
        /// nodes.
        /// </summary>
        private bool AddTreeNode(TreeNode CurrentTreeNode)
        {
            try
            {
                NodeBaseView    nodeBaseView    =   TreeNodes[CurrentTreeNode.ParentID] as NodeBaseView;

                if (nodeBaseView == null)
                    return false;

                TreeNodeView TreeNodeView = new TreeNodeView();

                // The view is filled before it is stored, because its NodeID becomes the table key
                // on the next step.
                PrepareTreeNodeView(TreeNodeView, CurrentTreeNode);

                // Hashtable.Add throws when the ID is already present. That surfaces as
                // GARRALIAException, and the parent's child list is left as it was.
                TreeNodes.Add(TreeNodeView.NodeID, TreeNodeView);

                // The flag is raised before the parent's child list is edited. If that edit fails,
                // the new view stays in the table and the flag stays set.
                TreeNodeListChanged = true;

                // The Contains check keeps a repeated ID out of the parent's list if it was
                // already recorded there.
                if (!(nodeBaseView.ChildNodes.Contains(Convert.ToInt32(TreeNodeView.NodeID))))
                    nodeBaseView.ChildNodes.Add(Convert.ToInt32(TreeNodeView.NodeID));

                // The parent's child type is set to TreeNode unconditionally, whatever
                // TreeNodeType the added node carries, and replaces any earlier value.
                nodeBaseView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;

                return true;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "AddTreeNode(TreeNode CurrentTreeNode)");
            }
        }

        /// <summary>
        /// Updates the cached view in place and, when the parent changes, moves the ID between
        /// parent lists. Example: node 40 moving from 7 to 9 leaves 7's list, and 7 becomes None if
        /// 40 was its only child. It then gets ParentID 9, is appended to 9's list, and 9's child
        /// type follows node 40's TreeNodeType.
        /// </summary>
        private bool ModifyTreeNode(TreeNode CurrentTreeNode)
        {
            try
            {
                // It returns false when the ID is not cached or holds a view that is not a
                // TreeNodeView. No other state is touched in that case.
                TreeNodeView    TreeNodeView    =   TreeNodes[CurrentTreeNode.NodeID] as TreeNodeView;

                if (TreeNodeView == null)
                    return false;


                // Remove child nodes from old parent 

                if (TreeNodeView.ParentID != CurrentTreeNode.ParentID)
                {
                    // Detaching from the old parent has to happen before PrepareTreeNodeView
                    // copies the new ParentID onto TreeNodeView, because after that the old
                    // parent's ID is no longer known. The old parent is expected in TreeNodes. If
                    // it is missing, the call raises and the error surfaces as GARRALIAException.
                    NodeBaseView oldBase = TreeNodes[TreeNodeView.ParentID] as NodeBaseView;

                    oldBase.ChildNodes.Remove(Convert.ToInt32(TreeNodeView.NodeID));

                    // An old parent left with no children is reset to None, so no child kind is
                    // recorded for it any more.
                    if (oldBase.ChildNodes.Count == 0)
                        oldBase.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
                }



                // From here on, TreeNodeView.ParentID holds the new parent, which the lookup below
                // depends on.
                PrepareTreeNodeView(TreeNodeView, CurrentTreeNode);

                TreeNodeListChanged = true;

                // A missing new parent is tolerated. The view is still updated and true returned,
                // but no parent list records the node.
                NodeBaseView    nodeBaseView    = TreeNodes[TreeNodeView.ParentID] as NodeBaseView;

                if (nodeBaseView != null)
                {
                    // Any TreeNodeType other than TreeNode or Category leaves the parent's child
                    // type as it was.
                    if (TreeNodeView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        nodeBaseView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;

                    else if (TreeNodeView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                        nodeBaseView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;


                    // An IndexOf result below zero means the ID is absent. Saving a node again
                    // under the same parent therefore does not add it twice.
                    if (nodeBaseView.ChildNodes.IndexOf(Convert.ToInt32(TreeNodeView.NodeID)) < ( 0  ))  
                        nodeBaseView.ChildNodes.Add(Convert.ToInt32(TreeNodeView.NodeID));
                }

                return true;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "AddTreeNode(TreeNode CurrentTreeNode)");
            }
        }

        /// <summary>
        /// Fills the view from the node's own fields and from its CategoryDetail: interval,
        /// interval type, sensor and the sensor's extended flag. Unlike PrepareTreeNodeView it does
        /// not set NodeName170, NavigationImage or NodeIcons.
        /// </summary>
        private bool PrepareCategoryView(CategoryView CategoryView, MeasurementNode CurrentCategory )
        {
            try
            {
                CategoryView.NodeID                 = CurrentCategory.NodeID;
                CategoryView.NodeOrder              = CurrentCategory.NodeOrder;
                CategoryView.ParentID               = CurrentCategory.ParentID;
                CategoryView.NodeName               = CurrentCategory.NodeName;

                CategoryView.TreeNodeType           = CurrentCategory.TreeNodeType;

                // CategoryDetail and its CategorySensor must be set. A null one raises and is
                // rethrown as GARRALIAException.
                CategoryView.CategoryIntervel       = CurrentCategory.CategoryDetail.CategoryIntervel;
                CategoryView.IntervelType           = CurrentCategory.CategoryDetail.IntervelType;
                CategoryView.CategorySensor         = CurrentCategory.CategoryDetail.CategorySensor;
                CategoryView.IsExtended             = CurrentCategory.CategoryDetail.CategorySensor.IsExtended;

                return true;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "PrepareCategoryView(CategoryView CategoryView, Category CurrentCategory)");
            }
        }

        /// <summary>
        /// The parent must already be cached, or false is returned and nothing changes. On success
        /// the parent's child type becomes Category.
        /// </summary>
        private bool AddCategory(MeasurementNode CurrentCategory)
        {
            try
            {
                NodeBaseView nodeBaseView = TreeNodes[CurrentCategory.ParentID] as NodeBaseView;

                if (nodeBaseView == null)
                    return false;

                CategoryView CategoryView = new CategoryView();

                // The view is prepared first, so its NodeID is known before it is used as the key.
                PrepareCategoryView(CategoryView, CurrentCategory);

                // If the ID is already a key, Add throws before CategoryViews or the parent is
                // touched. The error then surfaces as GARRALIAException.
                TreeNodes.Add(CategoryView.NodeID, CategoryView);
                // The same instance goes into CategoryViews. In-place edits made later through
                // TreeNodes, as ModifyCategory does, are therefore seen in the list as well.
                CategoryViews.Add(CategoryView);

                TreeNodeListChanged = true;

                nodeBaseView.ChildNodes.Add(Convert.ToInt32(CategoryView.NodeID));
                nodeBaseView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;

                return true;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "AddCategory(Category CurrentCategory)");
            }
        }

        /// <summary>
        /// Mirrors ModifyTreeNode for categories. It returns false when the ID is not cached or
        /// holds something other than a CategoryView.
        /// </summary>
        private bool ModifyCategory(MeasurementNode CurrentCategory)
        {
            try
            {
                CategoryView    CategoryView    =   TreeNodes[CurrentCategory.NodeID] as CategoryView;

                if (CategoryView == null)
                    return false;


                // Remove child nodes from old parent 

                if (CategoryView.ParentID != CurrentCategory.ParentID)
                {
                    // Detaching has to happen before PrepareCategoryView overwrites
                    // CategoryView.ParentID, because after that the old parent's ID is lost. A
                    // missing old parent raises and is rethrown as GARRALIAException.
                    NodeBaseView oldBase = TreeNodes[CategoryView.ParentID] as NodeBaseView;

                    oldBase.ChildNodes.Remove(Convert.ToInt32(CategoryView.NodeID));

                    // An old parent left with no children is reset to None.
                    if (oldBase.ChildNodes.Count == 0)
                        oldBase.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
                }


                // After this call CategoryView.ParentID names the new parent, which the following
                // lookup uses.
                PrepareCategoryView(CategoryView, CurrentCategory);

                TreeNodeListChanged = true;

                // If the new parent is not cached, the view is still updated and true is returned,
                // but no parent list is changed.
                NodeBaseView newNodeBaseView = TreeNodes[CategoryView.ParentID] as NodeBaseView;

                if (newNodeBaseView != null)
                {
                    // The parent's child type follows the TreeNodeType copied from
                    // CurrentCategory. Other type values leave the parent's child type unchanged.
                    if (CategoryView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        newNodeBaseView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;

                    else if (CategoryView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                        newNodeBaseView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;


                    // The ID is appended only when it is not yet in the new parent's list. This
                    // keeps a same-parent save from duplicating it.
                    if (newNodeBaseView.ChildNodes.IndexOf(Convert.ToInt32(CategoryView.NodeID)) < ( 0  ))  
                        newNodeBaseView.ChildNodes.Add(Convert.ToInt32(CategoryView.NodeID));
                }

                return true;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "ModifyCategory(Category CurrentCategory)");
            }
        }


        /// <summary>
        /// Only the first ID is detached from its parent's child list, while every ID is dropped
        /// from TreeNodes. With ["12","13","14"], node 12 leaves its parent's list and all three
        /// leave the table, but the child lists held by 12 and 13 are not edited. An empty list
        /// throws on NodeIds[0] and surfaces as GARRALIAException. Every entry must convert to int.
        /// </summary>
        private bool RemoveNode(List<string> NodeIds)
        {
            try
            {
                // The first ID's view is needed to find the parent. If it is not cached, false is
                // returned before the loop, so none of the IDs leave the table.
                NodeBaseView nodeBaseView = TreeNodes[Convert.ToInt32(NodeIds[0])] as NodeBaseView;

                if (nodeBaseView == null)
                    return false;

                // A node with no ParentID, or whose parent is not cached, skips the detach step.
                // All of its IDs are still dropped below.
                if (nodeBaseView.ParentID.HasValue)
                {
                    NodeBaseView parentView = TreeNodes[Convert.ToInt32(nodeBaseView.ParentID)] as NodeBaseView;

                    if (parentView != null)
                    {
                        parentView.ChildNodes.Remove(Convert.ToInt32(NodeIds[0]));
                        if (parentView.ChildNodes.Count == 0)
                            parentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
                    }
                }

                // Hashtable.Remove ignores keys that are not present, so IDs already gone from the
                // table do not raise.
                for (int i = 0; i < NodeIds.Count; i++)
                    TreeNodes.Remove(Convert.ToInt32(NodeIds[i]));

                TreeNodeListChanged = true;

                return true;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "RemoveNode(int NodeID)");
            }
        }


        // efficient implementation of treenodeview - end
        #endregion

        private int? SaveDatabaseNode(DatabaseNode CurrentDatabase)
        {
            // Inserts the node as new and returns its ID, or null when none could be read back. A
            // null ParentID is first replaced by GetRootParentID, so such a node is stored under
            // the root.
            IDataReader    dr       = null;
            IDbTransaction    trans    = null;
            int?              nodeID   = null;

            if (CurrentDatabase.ParentID == null)
                CurrentDatabase.ParentID = GetRootParentID();

            // On SQLite the insert and LastInsertID's query are sent as one command. A single
            // ExecuteReader then writes the row and returns the new ID in the first column.
            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_mast_nodes (node_name, node_key, node_parentid, node_order) values ('{0}',{1},{2},{3});";
                // Single quotes in the name are doubled for the SQL literal, so Plant 'A' becomes
                // Plant ''A''. node_key gets the enum's GetHashCode, which for an int-based enum
                // is its numeric value.
                _sSQL = string.Format(_sSQL, CurrentDatabase.NodeName.Replace("'", "''"), CurrentDatabase.TreeNodeType.GetHashCode(), CurrentDatabase.ParentID, CurrentDatabase.NodeOrder );
                _sSQL += _Database.LastInsertID("");

                IDbCommand cmd      =  _Database.GetCommand();
                cmd.CommandText     = _sSQL;
                cmd.Connection      = _Database.GetConnection();

                _Database.OpenConnection();

                // The transaction is taken after the connection is opened and attached to the
                // command. The insert and the icon save then share it.
                trans          = _Database.GetTransaction();
                cmd.Transaction = trans;

                try
                {
                    dr = cmd.ExecuteReader();

                    // Only the first column of the first row is read. An empty result leaves
                    // nodeID null, which leads to the rollback below.
                    if (dr.Read())
                        nodeID = Convert.ToInt32(dr[0].ToString());

                    dr.Close();

                    if (nodeID != null)
                    {
                        // The icon is written inside the same transaction, so a failure there also
                        // undoes the node insert through the catch block.
                        if (CurrentDatabase.DatabaseIcon != null)
                            SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), trans);

                        trans.Commit();
                    }
                    else
                        trans.Rollback();

                    // nodeID is returned whether the work was committed or rolled back, so null is
                    // how a caller sees that no ID came back.
                    return nodeID;
                }
                catch (Exception e)
                {
                    trans.Rollback();
                    // The rollback happens before the rethrow. The finally block then closes the
                    // reader, disposes the transaction and, unless TransactionScopeEnabled is set,
                    // closes the connection.
                    throw e;
                }
                finally
                {
                    // The reader may already be closed by the try block. Closing it here covers
                    // the path where an exception came first.
                    if (dr != null)
                        dr.Close();

                    if (trans != null)
                        trans.Dispose();

                    if (!_Database.TransactionScopeEnabled)
                        _Database.CloseConnection();
                }
            }
            else
            {
                // Other database types save through PersistenceFacade, inside the transaction that
                // _Database begins and later commits or rolls back.
                _Database.OpenConnection();
                _Database.BeginTransaction();

                // NodeID and m_guid are cleared before Set sees the node, so any ID the caller had
                // set is not carried into this save.
                CurrentDatabase.NodeID          = null;
                CurrentDatabase.m_guid          = Guid.Empty;

                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);

                    // The node is read back through Get, and its ID is taken only when exactly one
                    // object is returned. Zero or several leave nodeID null.
                    var nodeObjects =  PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);
                    
                    if (nodeObjects.Count == 1)
                        nodeID = Convert.ToInt32((nodeObjects[0] as DatabaseNode).NodeID);


                    SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), _Database.CurrentTransaction);

                    _Database.CommitTransaction();

                    return nodeID;
                }
                catch (Exception e)
                {
                    _Database.RollBackTransaction();

                    // ClearCache runs after the rollback, so the facade's cache is emptied
                    // whenever this save fails.
                    PersistenceFacade.GetInstance.ClearCache();

                    throw e;
                }
                finally
                {
                    if (trans != null)
                        trans.Dispose();
                }
            }
        }

        private int? SaveDatabaseNode(DatabaseNode CurrentDatabase, bool WithIcons, bool PreserveID)
        {
            // WithIcons controls whether the icon is saved, and PreserveID controls whether the
            // caller's NodeID is kept. Example: PreserveID true with NodeID 25 writes node_id 25
            // on SQLite, while PreserveID false clears NodeID and lets the database assign one.
            IDataReader    dr       = null;
            IDbTransaction    trans    = null;
            int?              nodeID   = null;

            if (CurrentDatabase.ParentID == null)
                CurrentDatabase.ParentID = GetRootParentID();

            // Every path inside this branch returns or throws. The code after it therefore runs
            // only when PreserveID is false.
            if (PreserveID)
            {
                if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                {
                    // This insert also writes node_type_340 from GetTreeNodeType340, a column the
                    // non-preserving insert leaves out.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_key, node_parentid, node_order, node_type_340) values ({0},'{1}',{2},{3},{4},{5});";
                    _sSQL = string.Format(_sSQL, CurrentDatabase.NodeID, CurrentDatabase.NodeName.Replace("'", "''"), CurrentDatabase.TreeNodeType.GetHashCode(), CurrentDatabase.ParentID, CurrentDatabase.NodeOrder, CurrentDatabase.GetTreeNodeType340().GetHashCode());
                    _sSQL += _Database.LastInsertID("");

                    IDbCommand cmd      =  _Database.GetCommand();
                    cmd.CommandText     = _sSQL;
                    cmd.Connection      = _Database.GetConnection();

                    _Database.OpenConnection();

                    trans          = _Database.GetTransaction();
                    cmd.Transaction = trans;

                    try
                    {
                        dr = cmd.ExecuteReader();

                        if (dr.Read())
                            nodeID = Convert.ToInt32(dr[0].ToString());

                        dr.Close();

                        // Without a returned ID nothing is saved for the icon and the transaction
                        // is rolled back.
                        if (nodeID != null)
                        {
                            if (WithIcons)
                            {
                                if (CurrentDatabase.DatabaseIcon != null)
                                    SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), trans);
                            }

                            trans.Commit();
                        }
                        else
                            trans.Rollback();

                        return nodeID;
                    }
                    catch (Exception e)
                    {
                        trans.Rollback();
                        throw e;
                    }
                    finally
                    {
                        if (dr != null)
                            dr.Close();

                        if (trans != null)
                            trans.Dispose();

                        if (!_Database.TransactionScopeEnabled)
                            _Database.CloseConnection();
                    }
                }
                else
                {
                    // In this branch NodeID and m_guid are passed to Set as the caller left them.
                    // The non-preserving branch below clears both first.
                    _Database.OpenConnection();
                    _Database.BeginTransaction();

                    try
                    {
                        PersistenceFacade.GetInstance.Set(CurrentDatabase);

                        var nodeObjects =  PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);
                    
                        // The icon is saved only when exactly one node is read back and WithIcons
                        // is true.
                        if (nodeObjects.Count == 1)
                        {
                            nodeID = Convert.ToInt32((nodeObjects[0] as DatabaseNode).NodeID);

                            if (WithIcons)
                            {
                                if (CurrentDatabase.DatabaseIcon != null)
                                    SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), _Database.CurrentTransaction);
                            }
                        }

                        _Database.CommitTransaction();

                        return nodeID;
                    }
                    catch (Exception e)
                    {
                        _Database.RollBackTransaction();

                        PersistenceFacade.GetInstance.ClearCache();

                        throw e;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                    }
                }
            }

            // NodeID is cleared so that the SQLite insert below, which names no node_id, and the
            // facade path both start without the caller's ID.
            CurrentDatabase.NodeID          = null;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_mast_nodes (node_name, node_key, node_parentid, node_order) values ('{0}',{1},{2},{3});";
                _sSQL = string.Format(_sSQL, CurrentDatabase.NodeName.Replace("'", "''"), CurrentDatabase.TreeNodeType.GetHashCode(), CurrentDatabase.ParentID, CurrentDatabase.NodeOrder );
                // As in the first overload, the row insert and LastInsertID's query run as one
                // command and the new ID is read from the first column.
                _sSQL += _Database.LastInsertID("");

                IDbCommand cmd      =  _Database.GetCommand();
                cmd.CommandText     = _sSQL;
                cmd.Connection      = _Database.GetConnection();

                _Database.OpenConnection();

                trans          = _Database.GetTransaction();
                cmd.Transaction = trans;

                try
                {
                    dr = cmd.ExecuteReader();

                    if (dr.Read())
                        nodeID = Convert.ToInt32(dr[0].ToString());

                    dr.Close();

                    if (nodeID != null)
                    {
                        if (WithIcons)
                        {
                            if (CurrentDatabase.DatabaseIcon != null)
                                SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), trans);
                        }

                        // Commit happens only after the icon, if any, has been written in the same
                        // transaction.
                        trans.Commit();
                    }
                    else
                        trans.Rollback();

                    return nodeID;
                }
                catch (Exception e)
                {
                    trans.Rollback();
                    throw e;
                }
                finally
                {
                    if (dr != null)
                        dr.Close();

                    if (trans != null)
                        trans.Dispose();

                    // With TransactionScopeEnabled set, the connection is left open here.
                    if (!_Database.TransactionScopeEnabled)
                        _Database.CloseConnection();
                }
            }
            else
            {
                _Database.OpenConnection();
                _Database.BeginTransaction();

                // m_guid is reset here as well, before Set sees the node.
                CurrentDatabase.NodeID          = null;
                CurrentDatabase.m_guid          = Guid.Empty;

                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);

                    var nodeObjects =  PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);
                    
                    if (nodeObjects.Count == 1)
                    {
                        nodeID = Convert.ToInt32((nodeObjects[0] as DatabaseNode).NodeID);

                        if (WithIcons)
                        {
                            if (CurrentDatabase.DatabaseIcon != null)
                                SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), _Database.CurrentTransaction);
                        }
                    }

                    _Database.CommitTransaction();

                    return nodeID;
                }
                catch (Exception e)
                {
                    _Database.RollBackTransaction();

                    PersistenceFacade.GetInstance.ClearCache();

                    throw e;
                }
                finally
                {
                    if (trans != null)
                        trans.Dispose();
                }
            }
        }

        private int? SaveDatabaseNode(DatabaseNode CurrentDatabase, bool WithIcons, bool PreserveID, IDbTransaction Trans)
        {
            // Takes the same choices as the two-flag overload, but the SQLite paths run on the
            // caller's Trans. There, this method never opens, commits, rolls back or closes
            // anything, so the caller owns the outcome and the connection. Non-SQLite paths ignore
            // Trans and still begin and commit their own transaction through _Database.
            IDataReader    dr       = null;
            int?              nodeID   = null;

            if (CurrentDatabase.ParentID == null)
                CurrentDatabase.ParentID = GetRootParentID();

            if (PreserveID)
            {
                if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                {
                    // This preserving insert omits node_type_340, unlike the one in the two-flag
                    // overload.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_key, node_parentid, node_order) values ({0},'{1}',{2},{3},{4});";
                    _sSQL = string.Format(_sSQL, CurrentDatabase.NodeID, CurrentDatabase.NodeName.Replace("'", "''"), CurrentDatabase.TreeNodeType.GetHashCode(), CurrentDatabase.ParentID, CurrentDatabase.NodeOrder);
                    _sSQL += _Database.LastInsertID("");

                    IDbCommand cmd      =  _Database.GetCommand();
                    cmd.CommandText     = _sSQL;
                    cmd.Connection      = _Database.GetConnection();
                    // The connection is not opened here, so it must already be open with Trans
                    // begun on it.
                    cmd.Transaction = Trans;

                    try
                    {
                        dr = cmd.ExecuteReader();

                        if (dr.Read())
                            nodeID = Convert.ToInt32(dr[0].ToString());

                        dr.Close();

                        // With no ID read back, the icon is skipped and nothing is rolled back
                        // here, and null goes to the caller.
                        if (nodeID != null)
                        {
                            if (WithIcons)
                            {
                                if (CurrentDatabase.DatabaseIcon != null)
                                    SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), Trans);
                            }
                        }

                        return nodeID;
                    }
                    catch (Exception e)
                    {
                        // The exception is rethrown without a rollback, leaving Trans for its
                        // owner to resolve.
                        throw e;
                    }
                    finally
                    {
                        // Only the reader is closed. Trans and the connection stay as the caller
                        // left them.
                        if (dr != null)
                            dr.Close();
                    }
                }
                else
                {
                    _Database.OpenConnection();
                    _Database.BeginTransaction();

                    try
                    {
                        PersistenceFacade.GetInstance.Set(CurrentDatabase);

                        var nodeObjects =  PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);
                    
                        if (nodeObjects.Count == 1)
                        {
                            nodeID = Convert.ToInt32((nodeObjects[0] as DatabaseNode).NodeID);

                            if (WithIcons)
                            {
                                if (CurrentDatabase.DatabaseIcon != null)
                                    SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), _Database.CurrentTransaction);
                            }
                        }

                        _Database.CommitTransaction();

                        return nodeID;
                    }
                    catch (Exception e)
                    {
                        _Database.RollBackTransaction();

                        PersistenceFacade.GetInstance.ClearCache();

                        throw e;
                    }
                }
            }
            else
            {
                // NodeID is cleared so the insert below gets a new database-assigned ID.
                CurrentDatabase.NodeID = null;

                if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                {
                    _sSQL = "insert into tbl_mast_nodes (node_name, node_key, node_parentid, node_order) values ('{0}',{1},{2},{3});";
                    _sSQL = string.Format(_sSQL, CurrentDatabase.NodeName.Replace("'", "''"), CurrentDatabase.TreeNodeType.GetHashCode(), CurrentDatabase.ParentID, CurrentDatabase.NodeOrder);
                    _sSQL += _Database.LastInsertID("");

                    IDbCommand cmd      =  _Database.GetCommand();
                    cmd.CommandText     = _sSQL;
                    cmd.Connection      = _Database.GetConnection();
                    // The insert joins the caller's transaction, the same as in the preserving
                    // SQLite branch above.
                    cmd.Transaction = Trans;

                    try
                    {
                        dr = cmd.ExecuteReader();

                        if (dr.Read())
                            nodeID = Convert.ToInt32(dr[0].ToString());

                        dr.Close();

                        if (nodeID != null)
                        {
                            if (WithIcons)
                            {
                                if (CurrentDatabase.DatabaseIcon != null)
                                    SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), Trans);
                            }
                        }

                        return nodeID;
                    }
                    catch (Exception e)
                    {
                        // As above, no rollback is done here, because Trans belongs to the caller.
                        throw e;
                    }
                    finally
                    {
                        if (dr != null)
                            dr.Close();
                    }
                }
                else
                {
                    // This path opens and begins its own transaction through _Database, whatever
                    // Trans was passed in.
                    _Database.OpenConnection();
                    _Database.BeginTransaction();

                    // NodeID and m_guid are cleared before Set, as in the other non-preserving
                    // facade paths.
                    CurrentDatabase.NodeID          = null;
                    CurrentDatabase.m_guid          = Guid.Empty;

                    try
                    {
                        PersistenceFacade.GetInstance.Set(CurrentDatabase);

                        var nodeObjects =  PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);
                    
                        if (nodeObjects.Count == 1)
                        {
                            nodeID = Convert.ToInt32((nodeObjects[0] as DatabaseNode).NodeID);

                            if (WithIcons)
                            {
                                if (CurrentDatabase.DatabaseIcon != null)
                                    SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(nodeID), _Database.CurrentTransaction);
                            }
                        }

                        _Database.CommitTransaction();

                        return nodeID;
                    }
                    catch (Exception e)
                    {
                        _Database.RollBackTransaction();

                        // After a failed save the facade's cache is cleared, as in the other
                        // facade paths.
                        PersistenceFacade.GetInstance.ClearCache();

                        throw e;
                    }
                }
            }
        }
        #endregion
    }
}
