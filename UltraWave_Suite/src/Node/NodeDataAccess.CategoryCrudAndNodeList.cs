/*
 * Writes tree nodes and category (measurement) nodes to the database and keeps a static in-memory
 * cache of them, _TreeNodeList, keyed by node id. Each write branches on the database type. For
 * SQLite it builds SQL text with string.Format and runs it on the caller's transaction. For the
 * other type it goes through PersistenceFacade and _Database.CurrentTransaction. After a
 * successful write, ModifyTreeNode, ModifyCategory or AddCategory update the cache. CreateNodeList
 * builds that cache by walking trees from GetTreeStructure recursively through FillNodeList,
 * loading the rescue database only until NodeBusinessLogic.IsRescueDBLoaded is set, while the
 * remaining methods read root ids, save node order and check the stored structure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using UltraWave_Suite.Database;
using UltraWave_Suite.Persistency.DAL;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// The node data acess module
    /// </summary>
    public partial class NodeDataAccess : DataAccess
    {
        #region Class Variables
        /// <summary>Measurement Node list
        /// </summary>
        private static Hashtable _TreeNodeList = new Hashtable();

        /// <summary>Category view list
        /// </summary>
        private static List<Views.TreeView.CategoryView> _CategoryViewList = null;

        /// <summary>Tree Node list changed flag
        /// </summary>
        private static bool _TreeNodeListChanged = false;
        #endregion

        #region Node

        /// <summary>
        /// Update a SystemTreeNode to the database
        /// </summary>
        /// <param name="CurrentTreeNode">the node instance</param>
        /// <param name="Trans">the transaction</param>
        /// <returns>the flag of success or failure</returns>
        public bool UpdateTreeNode(TreeNode CurrentTreeNode, IDbTransaction Trans, bool WithDetail)
        {
            // The SQLite branch sends literal SQL on the Trans passed in. The other branch never
            // reads Trans and uses _Database.CurrentTransaction for its detail writes.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {

                // Only name, parent and order are written. The stored node_key stays as it is, and
                // the numeric placeholders take the raw ParentID, NodeOrder and NodeID values.
                _sSQL = "update tbl_mast_nodes set node_name='{0}', node_parentid={1}, node_order={2} where node_id={3};";
                // Single quotes in the name are doubled so the name stays inside the quoted
                // literal, e.g. it's node becomes 'it''s node'.
                _sSQL = string.Format(_sSQL
                     , CurrentTreeNode.NodeName.Replace("'","''")
                     , CurrentTreeNode.ParentID
                     , CurrentTreeNode.NodeOrder
                     , CurrentTreeNode.NodeID);
                // The command is bound to the shared connection and to the caller's transaction,
                // so it commits or rolls back with the caller's other work.
                IDbCommand pCommand = _Database.GetCommand();
                pCommand.CommandText = _sSQL;
                pCommand.Connection = _Database.GetConnection();
                pCommand.Transaction = Trans;
                try
                {
                    pCommand.ExecuteNonQuery();
                    // With WithDetail the icon list and the navigation image are rewritten under
                    // the node id converted to int. Without it only the tbl_mast_nodes row
                    // changes.
                    if (WithDetail)
                    {
                        // Update Node images
                        UpdateNodeImages(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage,
                        CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), Trans);
                        // Update navigation image
                        UpdateNodeImage(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NavigationImage,
                        CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), Trans);
                    }

                    Log.Instance.LogMsg("tree node updated to DB " + _Database.DbType.ToString() + " info " + CurrentTreeNode.ToString(), Log.Level.Verbose);

                    // The cache is touched only after the row and detail writes succeed. Any
                    // exception before this leaves the cached node as it was.
                    ModifyTreeNode(CurrentTreeNode);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
            else            // postgre
            {
                // The connection is opened before the facade is used, because this branch creates
                // no command of its own.
                _Database.OpenConnection();
                try
                {
                    // The whole node object goes to the persistence facade. The detail writes that
                    // follow run on the database's current transaction rather than on Trans.
                    PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                    if (WithDetail)
                    {
                        // Update Node images
                        UpdateNodeImages(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage,
                        CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                        // Update navigation image
                        UpdateNodeImage(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NavigationImage,
                        CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                    }
                    ModifyTreeNode(CurrentTreeNode);
                    return true;                   
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion

        #region Category

        /// <summary>
        /// Save a category nodes to the database
        /// </summary>
        /// <param name="CurrentCategory">the current category instance</param>
        /// <param name="Trans">the actual transaction</param>
        /// <returns>the value of success</returns>
        public int? SaveCategoryNode(MeasurementNode CurrentCategory, IDbTransaction Trans)
        {
            // Declared outside the try so the finally block can close the reader when
            // ExecuteReader or Read throws.
            IDataReader pReader = null;
            // Stays null unless a generated id is read back. A null return tells the caller that
            // no id came back.
            int? lReadGeneratedValue = new int?();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // node_id is not listed, so the database assigns it. node_key stores
                // TreeNodeType.GetHashCode(), which for an int-based enum is its underlying
                // integer value.
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                _sSQL = string.Format(_sSQL, CurrentCategory.NodeName.Replace("'","''"), CurrentCategory.ParentID, CurrentCategory.TreeNodeType.GetHashCode(),
                        CurrentCategory.NodeOrder);
                // LastInsertID appends a second statement so the same command yields the new id in
                // the first column of the first row. This is why ExecuteReader is used instead of
                // ExecuteNonQuery.
                _sSQL += _Database.LastInsertID("");

                IDbCommand pCommand = _Database.GetCommand();
                pCommand.CommandText = _sSQL;
                pCommand.Connection = _Database.GetConnection();
                pCommand.Transaction = Trans;

                try
                {
                    pReader = pCommand.ExecuteReader();
                    if (pReader.Read())
                    {
                        // Going through ToString lets any numeric column type become an int, e.g.
                        // a 64-bit 17 becomes 17.
                        lReadGeneratedValue = Convert.ToInt32(pReader[0].ToString());
                    }
                    // The reader is closed before SaveCategoryDetail issues further commands on
                    // the same connection. The finally block covers the path where an exception
                    // skips this line.
                    pReader.Close();

                    if (lReadGeneratedValue != null)
                    {
                        // Set category detail
                        CurrentCategory.CategoryDetail.CategoryID = lReadGeneratedValue;
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, Trans);
                        // Add to element list
                        MeasurementNode pCategory = CurrentCategory.Clone() as MeasurementNode;
                        pCategory.NodeID = lReadGeneratedValue;
                        // Any stale entry under the same id is removed first, so the cache ends up
                        // holding a single entry for that id.
                        if (_TreeNodeList.ContainsKey(lReadGeneratedValue))
                        {
                            _TreeNodeList.Remove(lReadGeneratedValue);
                        }
                        AddCategory(pCategory);
                    }

                    // Returns the generated id, or null when the insert produced no readable id.
                    return lReadGeneratedValue;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (pReader != null)
                    {
                        pReader.Close();
                    }
                }
            }
            else        // postgre
            {
                // NodeID and m_guid are reset on the caller's own object before Set, so it carries
                // no earlier identity into the write. The caller sees both fields changed.
                _Database.OpenConnection();
                CurrentCategory.NodeID = null;
                CurrentCategory.m_guid = Guid.Empty;

                try
                {
                    // Set stores the object, then Get with the same object reads the stored record
                    // back. An id is taken only when exactly one record matches; zero or several
                    // matches leave the result null.
                    PersistenceFacade.GetInstance.Set(CurrentCategory);
                    List<object> results = PersistenceFacade.GetInstance.Get(CurrentCategory, MeasurementNode.className);

                    if (results.Count == 1)
                    {
                        // Convert.ToInt32 turns a null NodeID into 0, so a matched record without
                        // an id yields 0 rather than null.
                        lReadGeneratedValue = Convert.ToInt32(((MeasurementNode)results[0]).NodeID);
                        if (lReadGeneratedValue != null)
                        {
                            // Set category detail
                            CurrentCategory.CategoryDetail.CategoryID = lReadGeneratedValue;
                            SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                        }
                    }

                    // Add to element list
                    MeasurementNode pCategory = CurrentCategory.Clone() as MeasurementNode;
                    // As in the SQLite branch, the clone is cached only when an id was read.
                    pCategory.NodeID = lReadGeneratedValue;
                    if (lReadGeneratedValue != null)
                    {
                        if (_TreeNodeList.ContainsKey(lReadGeneratedValue))
                        {
                            _TreeNodeList.Remove(lReadGeneratedValue);
                        }
                        AddCategory(pCategory);
                    }

                    return lReadGeneratedValue;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Save a category nodes to the database and return it
        /// </summary>
        /// <param name="CurrentCategory">the current category instance</param>
        /// <param name="Trans">the actual transaction</param>
        /// <returns>the value of success</returns>
        public MeasurementNode SaveAndGetCategoryNode(MeasurementNode CurrentCategory, IDbTransaction Trans)
        {
            // Runs the same insert, detail save and caching as SaveCategoryNode, but returns the
            // cached clone instead of the id.
            IDataReader pReader = null;
            int? lReadGeneratedValue = new int?();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                _sSQL = string.Format(_sSQL, CurrentCategory.NodeName.Replace("'", "''"), CurrentCategory.ParentID, CurrentCategory.TreeNodeType.GetHashCode(),
                        CurrentCategory.NodeOrder);
                _sSQL += _Database.LastInsertID("");

                IDbCommand pCommand = _Database.GetCommand();
                pCommand.CommandText = _sSQL;
                pCommand.Connection = _Database.GetConnection();
                pCommand.Transaction = Trans;

                try
                {
                    pReader = pCommand.ExecuteReader();
                    if (pReader.Read())
                    {
                        lReadGeneratedValue = Convert.ToInt32(pReader[0].ToString());
                    }
                    pReader.Close();

                    if (lReadGeneratedValue != null)
                    {
                        // Set category detail
                        CurrentCategory.CategoryDetail.CategoryID = lReadGeneratedValue;
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, Trans);
                        // Add to element list
                        MeasurementNode pCategory = CurrentCategory.Clone() as MeasurementNode;
                        pCategory.NodeID = lReadGeneratedValue;
                        if (_TreeNodeList.ContainsKey(lReadGeneratedValue))
                        {
                            _TreeNodeList.Remove(lReadGeneratedValue);
                        }
                        AddCategory(pCategory);

                        // Returns the clone that was given the new id and passed to AddCategory.
                        // The caller's CurrentCategory still has its old NodeID.
                        return pCategory;
                    }
                    else
                    {
                        // No id was read, so no detail row was written and nothing was cached.
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (pReader != null)
                    {
                        pReader.Close();
                    }
                }
            }
            else        // postgre
            {
                // Both identity fields are reset on the caller's object, as in SaveCategoryNode,
                // before the facade writes it.
                CurrentCategory.NodeID = null;
                CurrentCategory.m_guid = Guid.Empty;

                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentCategory);
                    List<object> results = PersistenceFacade.GetInstance.Get(CurrentCategory, MeasurementNode.className);

                    if (results.Count == 1)
                    {
                        lReadGeneratedValue = Convert.ToInt32(((MeasurementNode)results[0]).NodeID);
                        if (lReadGeneratedValue != null)
                        {
                            // Set category detail
                            CurrentCategory.CategoryDetail.CategoryID = lReadGeneratedValue;
                            SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                        }
                    }

                    // Add to element list
                    MeasurementNode pCategory = CurrentCategory.Clone() as MeasurementNode;
                    pCategory.NodeID = lReadGeneratedValue;
                    if (lReadGeneratedValue != null)
                    {
                        if (_TreeNodeList.ContainsKey(lReadGeneratedValue))
                        {
                            _TreeNodeList.Remove(lReadGeneratedValue);
                        }
                        AddCategory(pCategory);
                    }

                    // In this branch a clone is returned even when no id was read; its NodeID is
                    // then null. Callers must check NodeID, not only whether the result is null.
                    return pCategory;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Update a category nodes to the database
        /// </summary>
        /// <param name="CurrentCategory">the current category instance</param>
        /// <param name="Trans">the actual transaction</param>
        /// <returns>the value of success</returns>
        public bool UpdateCategory(MeasurementNode CurrentCategory, IDbTransaction Trans = null)
        {
            // Trans defaults to null. In that case the command and the detail update run outside
            // any transaction.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_mast_nodes set node_name='{0}', node_parentid={1}, node_order={2} where node_id={3};";
                _sSQL = string.Format(_sSQL
                     , CurrentCategory.NodeName.Replace("'", "''")
                     , CurrentCategory.ParentID
                     , CurrentCategory.NodeOrder
                     , CurrentCategory.NodeID);
                IDbCommand pCommand = _Database.GetCommand();
                pCommand.CommandText = _sSQL;
                pCommand.Connection = _Database.GetConnection();
                pCommand.Transaction = Trans;
                try
                {
                    pCommand.ExecuteNonQuery();
                    // This overload always rewrites the category detail, and does it after the
                    // node row has been updated.
                    UpdateCategoryDetail(CurrentCategory, Trans);

                    // The cache is updated last, only after both writes succeed.
                    // UpdateCategoryDetail has already called ModifyCategory once by this point.
                    ModifyCategory(CurrentCategory);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else            // postgre
            {
                // This mirrors UpdateTreeNode's non-SQLite branch: the facade writes the node, and
                // the detail update uses the current transaction instead of Trans.
                _Database.OpenConnection();
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentCategory);
                    UpdateCategoryDetail(CurrentCategory, _Database.CurrentTransaction);
                    ModifyCategory(CurrentCategory);
                    return true;                    
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Update a category nodes to the database
        /// </summary>
        /// <param name="CurrentCategory">the current category instance</param>
        /// <param name="Trans">the actual transaction</param>
        /// <param name="WithDetail">the detail flag</param>
        /// <returns>the value of success</returns>
        public bool UpdateCategory(MeasurementNode CurrentCategory, IDbTransaction Trans, bool WithDetail)
        {
            // Same as the two-argument overload, except that the detail update runs only when
            // WithDetail is true and the SQLite branch logs the update.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_mast_nodes set node_name='{0}', node_parentid={1}, node_order={2} where node_id={3};";
                _sSQL = string.Format(_sSQL
                     , CurrentCategory.NodeName.Replace("'", "''")
                     , CurrentCategory.ParentID
                     , CurrentCategory.NodeOrder
                     , CurrentCategory.NodeID);
                IDbCommand pCommand = _Database.GetCommand();
                pCommand.CommandText = _sSQL;
                pCommand.Connection = _Database.GetConnection();
                pCommand.Transaction = Trans;
                try
                {
                    pCommand.ExecuteNonQuery();
                    if (WithDetail)
                    {
                        UpdateCategoryDetail(CurrentCategory, Trans);
                    }

                    // The verbose log entry is written only on the SQLite branch.
                    Log.Instance.LogMsg("measurement node updated to DB " + _Database.DbType.ToString() + " info " + CurrentCategory.ToString(), Log.Level.Verbose);

                    ModifyCategory(CurrentCategory);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else            // postgre
            {
                // Opens the connection before using the facade, as the other update methods do.
                _Database.OpenConnection();
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentCategory);
                    if (WithDetail)
                    {
                        UpdateCategoryDetail(CurrentCategory, _Database.CurrentTransaction);
                    }
                    ModifyCategory(CurrentCategory);
                    return true;                    
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }           
        }

        /// <summary>
        /// Update a category detail to the database
        /// </summary>
        /// <param name="CurrentCategory">the current category instance</param>
        /// <param name="Trans">the actual transaction</param>
        /// <returns>the value of success</returns>
        public bool UpdateCategoryDetail(MeasurementNode CurrentCategory, IDbTransaction Trans)
        {
            // The connection is opened first because both the facade read and the SQL command
            // below rely on it.
            _Database.OpenConnection();
            try
            {
                string sSensivity = string.Empty;
                string sVolume = string.Empty;

                MeasurementNode pCurrentMeasurementNode = null;
                // A probe object carrying only NodeID looks up the stored node. The found record
                // is kept only when exactly one match comes back, so it can receive the new detail
                // after the update.
                List<object> pResultsCat = PersistenceFacade.GetInstance.Get(new MeasurementNode { NodeID = CurrentCategory.NodeID }, MeasurementNode.className);
                if (pResultsCat.Count == 1)
                {
                    pCurrentMeasurementNode = ((MeasurementNode)pResultsCat[0]);
                }

                // A null Sensivity or Volume is written as the SQL keyword null, which clears that
                // column. For example, Sensivity 3 with Volume null gives sensivity=3,
                // volume=null.
                _sSQL = "update tbl_mast_categorydetail set sensivity={0}, volume={1} where node_id={2};";
                if (CurrentCategory.CategoryDetail.Sensivity == null)
                {
                    sSensivity = "null";
                }
                else
                {
                    sSensivity = CurrentCategory.CategoryDetail.Sensivity.Value.ToString();
                }
                if (CurrentCategory.CategoryDetail.Volume == null)
                {
                    sVolume = "null";
                }
                else
                {
                    sVolume = CurrentCategory.CategoryDetail.Volume.Value.ToString();
                }

                // The row is selected by CategoryDetail.CategoryID, not by CurrentCategory.NodeID.
                // The save methods set CategoryID to the generated node id, so the two match for
                // categories created there.
                _sSQL = string.Format(_sSQL, sSensivity, sVolume, CurrentCategory.CategoryDetail.CategoryID);
                IDbCommand pCommand = _Database.GetCommand();
                pCommand.CommandText = _sSQL;
                pCommand.Connection = _Database.GetConnection();
                pCommand.Transaction = Trans;
                try
                {
                    pCommand.ExecuteNonQuery();

                    Log.Instance.LogMsg("categorydetail updated to DB " + _Database.DbType.ToString() + " info " + CurrentCategory.CategoryDetail.ToString(), Log.Level.Verbose);

                    // The cache entry is refreshed first. Then the record fetched at the start is
                    // given the caller's CategoryDetail.
                    ModifyCategory(CurrentCategory);
                    pCurrentMeasurementNode.CategoryDetail = CurrentCategory.CategoryDetail;
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region NodeList

        /// <summary>
        /// Creata node list from actual structure in database
        /// </summary>
        /// <param name="DatabaseID">the optional ID of database</param>
        public bool CreateNodeList(int? DatabaseID)
        {
            try
            {
                // The category view list is created on first use and kept for the life of the
                // process, since it is static.
                if (_CategoryViewList == null)
                {
                    _CategoryViewList = new List<Views.TreeView.CategoryView>();
                }

                // While the rescue database has not been loaded, both caches are cleared so the
                // list is rebuilt from scratch. Later calls add to the existing entries, and
                // FillNodeList replaces any entry with the same id.
                if (!NodeBusinessLogic.IsRescueDBLoaded)
                {
                    _CategoryViewList.Clear();
                    _TreeNodeList.Clear();
                }

                // A null DatabaseID skips the main tree, so only the rescue tree, if any, is
                // loaded.
                if (DatabaseID != null)
                {
                    FillNodeList(GetTreeStructure(Convert.ToInt32(DatabaseID)), _TreeNodeList);
                }
                
                if (!NodeBusinessLogic.IsRescueDBLoaded)
                {
                    // Trace: a first call with id 5 clears the caches, fills tree 5, fills the
                    // rescue tree and sets the flag. A second call with id 7 does not clear; it
                    // fills tree 7 on top and leaves the rescue entries in place.
                    if (UltraWave_Suite.Base_Classes.BLShared.RescueDatabaseID != null)
                    {
                        FillNodeList(GetTreeStructure(Convert.ToInt32(UltraWave_Suite.Base_Classes.BLShared.RescueDatabaseID)), _TreeNodeList);
                    }
                    // The flag is set even when RescueDatabaseID is null, so neither the clearing
                    // nor the rescue lookup happens again until something resets it.
                    NodeBusinessLogic.IsRescueDBLoaded = true;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Only the message is carried into GARRALIAException. The inner exception is not
                // attached.
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "CreateNodeList(int? DatabaseID)");
            }
        }

        /// <summary>
        /// Fill Node list
        /// </summary>
        /// <param name="Node">The node to fill list</param>
        /// <param name="NodeList">The node list</param>
        public void FillNodeList(NodeBase Node, Hashtable NodeList)
        {
            // Walks the tree depth first and stores a view object per node. Database and tree
            // nodes recurse into their children, categories are stored without visiting children,
            // a null node does nothing, and other TreeNodeType values are ignored.
            try
            {
                if (Node != null)
                {
                    switch (Node.TreeNodeType)
                    {
                        case NodeBusinessLogic.TreeNodeTypes.Database:

                            DatabaseNode pDatabaseNode = Node as DatabaseNode;
                            // Hashtable.Add throws on a duplicate key. Removing the old entry
                            // first means a repeated fill replaces a node's view instead of
                            // failing.
                            if (NodeList.Contains(pDatabaseNode.NodeID))
                            {
                                NodeList.Remove(pDatabaseNode.NodeID);
                            }

                            Views.TreeView.DatabaseView pDatabaseView = new Views.TreeView.DatabaseView();
                            pDatabaseView.NodeID = pDatabaseNode.NodeID;
                            pDatabaseView.NodeOrder = pDatabaseNode.NodeOrder;
                            pDatabaseView.ParentID = pDatabaseNode.ParentID;
                            pDatabaseView.NodeName = pDatabaseNode.NodeName;
                            pDatabaseView.TreeNodeType = pDatabaseNode.TreeNodeType;
                            pDatabaseView.ChildNodeType = pDatabaseNode.ChildNodeType;
                            pDatabaseView.DatabaseIcon = pDatabaseNode.DatabaseIcon;

                            // The view records only its children's ids, as ints. The child views
                            // themselves are looked up in NodeList by those ids.
                            for (int lCntChild = 0; lCntChild < pDatabaseNode.ChildNodes.Count; lCntChild++)
                            {
                                pDatabaseView.ChildNodes.Add(Convert.ToInt32(pDatabaseNode.ChildNodes[lCntChild].NodeID));
                            }

                            // The parent's view is added before its children are visited, so it is
                            // present even if a deeper node fails.
                            NodeList.Add(pDatabaseView.NodeID, pDatabaseView);

                            for (int lCntChild = 0; lCntChild < pDatabaseNode.ChildNodes.Count; lCntChild++)
                            {
                                // Each child is handled by a recursive call, which starts again
                                // from the null check and the switch on its type.
                                FillNodeList(pDatabaseNode.ChildNodes[lCntChild], NodeList);
                            }
                            break;

                        case NodeBusinessLogic.TreeNodeTypes.TreeNode:

                            TreeNode pTreeNode = Node as TreeNode;
                            if (NodeList.Contains(pTreeNode.NodeID))
                            {
                                NodeList.Remove(pTreeNode.NodeID);
                            }

                            Views.TreeView.TreeNodeView pTreeNodeView = new Views.TreeView.TreeNodeView();
                            pTreeNodeView.NodeID = pTreeNode.NodeID;
                            pTreeNodeView.NodeOrder = pTreeNode.NodeOrder;
                            pTreeNodeView.ParentID = pTreeNode.ParentID;
                            pTreeNodeView.NodeName = pTreeNode.NodeName;
                            // NodeName170 is copied only for tree nodes; the database and category
                            // views are not given one.
                            pTreeNodeView.NodeName170 = pTreeNode.NodeName170;
                            pTreeNodeView.TreeNodeType = pTreeNode.TreeNodeType;
                            pTreeNodeView.ChildNodeType = pTreeNode.ChildNodeType;
                            pTreeNodeView.NavigationImage = pTreeNode.NavigationImage;
                            // Icons are added one at a time into the view's own NodeIcons list
                            // rather than replacing that list.
                            for (int lCntIcon = 0; lCntIcon < pTreeNode.NodeIcons.Count; lCntIcon++)
                            {
                                pTreeNodeView.NodeIcons.Add(pTreeNode.NodeIcons[lCntIcon]);
                            }

                            for (int lCntChild = 0; lCntChild < pTreeNode.ChildNodes.Count; lCntChild++)
                            {
                                pTreeNodeView.ChildNodes.Add(Convert.ToInt32(pTreeNode.ChildNodes[lCntChild].NodeID));
                            }

                            NodeList.Add(pTreeNodeView.NodeID, pTreeNodeView);

                            for (int lCntChild = 0; lCntChild < pTreeNode.ChildNodes.Count; lCntChild++)
                            {
                                FillNodeList(pTreeNode.ChildNodes[lCntChild], NodeList);
                            }
                            break;

                        case NodeBusinessLogic.TreeNodeTypes.Category:

                            MeasurementNode pCategoryNode = Node as MeasurementNode;
                            if (NodeList.Contains(pCategoryNode.NodeID))
                            {
                                NodeList.Remove(pCategoryNode.NodeID);
                            }

                            Views.TreeView.CategoryView pCategoryView = new Views.TreeView.CategoryView();
                            pCategoryView.NodeID = pCategoryNode.NodeID;
                            pCategoryView.NodeOrder = pCategoryNode.NodeOrder;
                            pCategoryView.ParentID = pCategoryNode.ParentID;
                            pCategoryView.NodeName = pCategoryNode.NodeName;
                            pCategoryView.TreeNodeType = pCategoryNode.TreeNodeType;
                            pCategoryView.ChildNodeType = pCategoryNode.ChildNodeType;
                            // Every category must carry a CategoryDetail with a CategorySensor. A
                            // missing one ends in the GARRALIAException below.
                            pCategoryView.CategoryIntervel = pCategoryNode.CategoryDetail.CategoryIntervel;
                            pCategoryView.IntervelType = pCategoryNode.CategoryDetail.IntervelType;
                            pCategoryView.CategorySensor = pCategoryNode.CategoryDetail.CategorySensor;
                            pCategoryView.IsExtended = pCategoryNode.CategoryDetail.CategorySensor.IsExtended;

                            // Category views get no ChildNodes entries, so categories are always
                            // leaves in the cache.
                            NodeList.Add(pCategoryView.NodeID, pCategoryView);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {                
                // Each recursion level catches and rewraps, so a failure deep in the tree is
                // wrapped once per level, each time with the same message.
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "CreateNodeList(int DatabaseID)");
            }
        }

        #endregion

        #region Node specific methods

        /// <summary>
        /// Returns the parent id shared by database-type rows, which serves as the tree root id.
        /// When no such row exists, it derives a new candidate value from a random number and the
        /// current UTC time.
        /// </summary>
        public int GetRootParentID()
        {
            IDataReader pReader = null;
            int? retVal = new int?();
            try
            {
                // The SQLite query does not filter on active. The other query keeps active rows
                // and orders by node_id, so the row with the lowest node_id is read first.
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    _sSQL = string.Format("select distinct node_parentid from tbl_mast_nodes where node_key={0} and node_parentid is not null;", NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                }
                else
                {
                    _sSQL = string.Format("select distinct node_parentid, node_id from tbl_mast_nodes where active=true and node_key={0} and node_parentid is not null order by node_id;", NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                }

                pReader = ExecuteReader(_sSQL);
                // Only the first row is read. If database rows had different parents, the first
                // one returned decides the result.
                if (pReader.Read())
                {
                    retVal = Convert.ToInt32(pReader["node_parentid"].ToString());
                }
                else
                {
                    // create unique root parentid
                    DateTime now = DateTime.Now.ToUniversalTime();
                    Random rnd = new Random();
                    // Random.Next with these bounds yields 100000 to 999998, since the upper bound
                    // is exclusive.
                    int currRndRootID = rnd.Next(100000, 999999);

                    // current dateTime + random generated rootID
                    int sDateTime = currRndRootID + now.Year + now.Month + now.Day + now.Hour + now.Minute + now.Second + now.Millisecond;
                    // Multiplying by 10 makes the generated id end in 0. The largest possible sum
                    // is about 1.01 million, so the product fits in an int. The value is not
                    // written to the database here.
                    retVal = sDateTime * 10;
                }

                Log.Instance.LogMsg("read root node parent id from DB - " + _Database.DbType.ToString() + " id - " + retVal.ToString(), Log.Level.Verbose);

                return System.Convert.ToInt32(retVal);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetRootParentID()");
            }
            finally
            {
                if (pReader != null)
                {
                    pReader.Close();
                }
            }
        }

        /// <summary>
        /// Returns the uid of the first root row found, or Guid.Empty when no row matches.
        /// </summary>
        public Guid GetRootGuid()
        {
            IDataReader pReader = null;
            Guid retVal = Guid.Empty;

            try
            {
                StringBuilder sbSQL = new StringBuilder();
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    // SQLite reads tagid from the location table where parent is null, and aliases
                    // it as uid so the same column name is read below.
                    sbSQL.Append("select distinct tagid as uid from location where parent is null;");
                }
                else
                {
                    // Here node_key 0 is written as a literal, where GetRootParentID uses the
                    // Database enum's hash code.
                    sbSQL.Append("select distinct uid, node_id from tbl_mast_nodes where active=true and node_key = 0 and node_parentid is not null order by node_id;");
                }

                IDbCommand pCommand = _Database.GetCommand();
                pCommand.CommandText = sbSQL.ToString();
                pCommand.Connection = _Database.GetConnection();
                // The connection is opened explicitly because this command is built directly
                // rather than through ExecuteReader.
                _Database.OpenConnection();
                pReader = pCommand.ExecuteReader();

                if (pReader.Read())
                {
                    // new Guid throws on text that is not a valid GUID. That exception reaches the
                    // caller wrapped in a GARRALIAException.
                    retVal = new Guid(pReader["uid"].ToString());
                }

                Log.Instance.LogMsg("read root guid from DB - " + _Database.DbType.ToString() + " id - " + retVal.ToString(), Log.Level.Verbose);

                return retVal;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetRootGuid()");
            }
            finally
            {
                if (pReader != null)
                {
                    pReader.Close();
                }
            }
        }

        /// <summary>
        /// Update all the changed node order
        /// </summary>
        /// <param name="NodeViewList"></param>
        public bool UpdateNodeOrder(List<Views.TreeView.NodeBaseView> NodeViewList)
        {
            // For each view, loads the stored record of the matching type by id, changes only
            // NodeOrder and saves it through the facade, so other stored fields keep their loaded
            // values. Views with other types, or whose id matches zero or several records, are
            // skipped. The cache is not changed here.
            try
            {
                _sSQL = string.Empty;
                for (int lCntNodes = 0; lCntNodes < NodeViewList.Count; lCntNodes++)
                {
                    if (NodeViewList[lCntNodes].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                    {
                        DatabaseNode pDatabaseNode = new DatabaseNode();
                        pDatabaseNode.NodeID = NodeViewList[lCntNodes].NodeID;
                        List<object> results = PersistenceFacade.GetInstance.Get(pDatabaseNode, DatabaseNode.className);
                        if (results.Count == 1)
                        {
                            pDatabaseNode = (DatabaseNode)results[0];
                            pDatabaseNode.NodeOrder = NodeViewList[lCntNodes].NodeOrder;
                            PersistenceFacade.GetInstance.Set(pDatabaseNode);
                        }
                    }
                    else if (NodeViewList[lCntNodes].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    {
                        TreeNode pTreeNode = new TreeNode();
                        pTreeNode.NodeID = NodeViewList[lCntNodes].NodeID;
                        List<object> results = PersistenceFacade.GetInstance.Get(pTreeNode, TreeNode.className);
                        if (results.Count == 1)
                        {
                            pTreeNode = (TreeNode)results[0];
                            pTreeNode.NodeOrder = NodeViewList[lCntNodes].NodeOrder;
                            PersistenceFacade.GetInstance.Set(pTreeNode);
                        }
                    }
                    else if (NodeViewList[lCntNodes].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        MeasurementNode pCategory = new MeasurementNode();
                        pCategory.NodeID = NodeViewList[lCntNodes].NodeID;
                        List<object> results = PersistenceFacade.GetInstance.Get(pCategory, MeasurementNode.className);
                        if (results.Count == 1)
                        {
                            pCategory = (MeasurementNode)results[0];
                            pCategory.NodeOrder = NodeViewList[lCntNodes].NodeOrder;
                            PersistenceFacade.GetInstance.Set(pCategory);
                        }                        
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "UpdateNodeOrder(List<Views.TreeView.NodeBaseView> NodeViewList)");
            }
        }

        /// <summary>
        /// Validate the structure of the database
        /// </summary>
        /// <returns>True def false</returns>
        public bool ValideUASLiteDatabase()
        {
            IDataReader pReader = null;
            bool retVal = true;

            try
            {          
                // The recursive query starts at every node_key 0 row except the rescue database,
                // and collects all descendants through node_parentid. It then returns the key of
                // each collected node that is the parent of a node_key 1 row.
                string sSQL = string.Format(@"with recursive tree(node_id, node_key)
                                    as(
                                        select n.node_id, n.node_key from tbl_mast_nodes n
                                        where n.node_key = 0 and lower(n.node_name) <> '{0}'
                                        union all
                                        select p.node_id, p.node_key from tree t, tbl_mast_nodes p
                                        where t.node_id = p.node_parentid
                                    )
                            select node_key from tree t where node_id in (select node_parentid from tbl_mast_nodes where node_key = 1);", 
                            UltraWave_Suite.Base_Classes.BLShared.RescueDatabaseName.ToLower().Replace("'", "''"));

                pReader = ExecuteReader(sSQL);
                while (pReader.Read())
                {
                    // Any returned key other than the Database type's integer value makes the
                    // result false. An empty result leaves it true.
                    if (Convert.ToInt32(pReader["node_key"].ToString()) != (int)NodeBusinessLogic.TreeNodeTypes.Database)
                    {
                        retVal = false;
                        break;
                    }
                }
                pReader.Close();
            }
            catch (Exception ex)
            {                
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "ValideUASLiteDatabase()");
            }
            finally
            {
                if (pReader != null)
                {
                    pReader.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Each assignment stores the value and then passes it to the delegate, so listeners are
        /// notified on every set.
        /// </summary>
        public int NodeCounter
        {
            get { return _CntNode; }
            set
            {
                _CntNode = value;
                _NodeCounterDelegate.Invoke(_CntNode);
            }
        }

        private void IncreaseCounter(int Counter)
        {
        }

        /// <summary>
        /// The setter of NodeCounter invokes this delegate directly. It must be assigned before
        /// NodeCounter is set, or the invocation throws a NullReferenceException.
        /// </summary>
        public NodeInsertUpdateCounter NodeCounterDelegate
        {
            get { return _NodeCounterDelegate; }
            set { _NodeCounterDelegate = value; }
        }
        #endregion
    }
}
