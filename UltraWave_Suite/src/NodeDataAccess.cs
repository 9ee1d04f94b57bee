/*
 * Reads, checks and deletes nodes of a tree whose node kinds are database, tree node and category
 * (stored as MeasurementNode), and each public method first picks one of two storage paths from
 * _Database.DbType. For SQLite it writes SQL text into the shared _sSQL field and reads
 * tbl_mast_nodes through ExecuteReader. For other database types it queries by example through
 * PersistenceFacade.GetInstance, passing DatabaseNode, TreeNode or MeasurementNode objects with
 * one or more fields set, and often probes the three kinds in that fixed order. _sSQL is
 * overwritten by each query-building call, so a query must be run before the next one is built.
 * Readers are closed inside the try and again in finally, so any exception path still releases
 * them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model.Filters;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite
{
    namespace Node
    {
    
        public partial class NodeDataAccess : UltraWave_Suite.Database.DataAccess
        {
            #region Public Method

            /// <summary>
            /// Finds out what kind of node node_ID is and hands off to the matching loader:
            /// Database goes to GetDatabase, TreeNode to GetTreeNode and Category or
            /// MeasurementNode to GetCategory. WithNavigationImage and WithEvents reach only
            /// GetTreeNode, and WithAlarmLevel reaches only GetCategory. Returns null when the id
            /// is unknown or, on SQLite, when its node_key is some other type.
            /// </summary>
            public NodeBase GetNode(int node_ID, bool WithNodeIcons, bool WithNavigationImage, bool WithEvents, bool WithAlarmLevel)
            {
                // Declared outside the try so that the finally block can still close the reader
                // when a step inside throws.
                IDataReader oDR = null;
                // Keeps the None value when no row is found, so a missing id reaches the final
                // else and returns null.
                NodeBusinessLogic.TreeNodeTypes node_key = NodeBusinessLogic.TreeNodeTypes.None;

                try
                {
                    if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                    {
                        // node_ID is an int, so only digits reach the SQL text; for example id 15
                        // gives "select node_key from tbl_mast_nodes where node_id=15;".
                        this._sSQL = string.Format("select node_key from tbl_mast_nodes where node_id={0};", node_ID);
                        oDR = ExecuteReader(this._sSQL);
                        if (oDR.Read())
                        {
                            // The column is converted through its string form and cast to the enum
                            // without a range check, so an unexpected number stays as that value
                            // and also ends in the null branch.
                            node_key = (NodeBusinessLogic.TreeNodeTypes)Convert.ToInt32(oDR["node_key"].ToString());
                        }
                        // Closed before delegating because GetDatabase, GetTreeNode and
                        // GetCategory run their own queries; the finally block closes it a second
                        // time.
                        oDR.Close();

                        if (node_key == NodeBusinessLogic.TreeNodeTypes.Database)
                        {
                            return this.GetDatabase(node_ID, WithNodeIcons);
                        }
                        else if (node_key == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        {
                            return this.GetTreeNode(node_ID, WithNodeIcons, WithNavigationImage, WithEvents);
                        }
                        else if (node_key == NodeBusinessLogic.TreeNodeTypes.Category)
                        {
                            return this.GetCategory(node_ID, WithAlarmLevel);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        // Query by example: a new DatabaseNode with only NodeID set selects
                        // records of that id. Database is probed first, then TreeNode, then
                        // MeasurementNode, so if an id matched more than one kind the earliest
                        // kind in this order wins.
                        DatabaseNode databaseFilter = new DatabaseNode();
                        databaseFilter.NodeID = node_ID;
                        List<object> databaseList = PersistenceFacade.GetInstance.Get(databaseFilter, DatabaseNode.className);
                        if (databaseList.Count > 0)
                        {
                            // Exactly one match is accepted. More than one throws, and the catch
                            // below turns that into a GARRALIAException that keeps only the
                            // message text.
                            if (databaseList.Count == 1)
                            {
                                return this.GetDatabase(node_ID, WithNodeIcons);
                            }
                            else
                            {
                                throw new Exception(string.Format("Dupplicates DatabaseNode for NodeID = {0}", node_ID));
                            }
                        }
                        TreeNode treeNodeFilter = new TreeNode();
                        treeNodeFilter.NodeID = node_ID;
                        List<object> treeNodeList = PersistenceFacade.GetInstance.Get(treeNodeFilter, TreeNode.className);
                        if (treeNodeList.Count > 0)
                        {
                            if (treeNodeList.Count == 1)
                            {
                                return this.GetTreeNode(node_ID, WithNodeIcons, WithNavigationImage, WithEvents);
                            }
                            else
                            {
                                throw new Exception(string.Format("Dupplicates TreeNode for NodeID = {0}", node_ID));
                            }
                        }
                        // A MeasurementNode match is loaded through GetCategory, the same loader
                        // the SQLite path uses for the Category key.
                        MeasurementNode measurementNodeFilter = new MeasurementNode();
                        measurementNodeFilter.NodeID = node_ID;
                        List<object> measurementNodeList = PersistenceFacade.GetInstance.Get(measurementNodeFilter, MeasurementNode.className);
                        if (measurementNodeList.Count > 0)
                        {
                            if (measurementNodeList.Count == 1)
                            {
                                return this.GetCategory(node_ID, WithAlarmLevel);
                            }
                            else
                            {
                                throw new Exception(string.Format("Dupplicates MeasurementNode for NodeID = {0}", node_ID));
                            }
                        }
                    }
                    // Reached only on the non-SQLite path when none of the three probes found a
                    // record.
                    return null;
                }
                catch (Exception ex)
                {
                    // Callers get a GARRALIAException tagged with this class and method. Only the
                    // inner message is carried into it.
                    throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetNode(int NodeID, bool WithNodeIcons,bool WithNavigationImage, bool WithEvents, bool WithAlarmLevel)");
                }
                finally
                {
                    // On the non-SQLite path no reader is opened and oDR stays null, so this check
                    // is what keeps that path from failing here.
                    if (oDR != null)
                    {
                        oDR.Close();
                    }
                }
            }

            /// <summary>
            /// Returns flat NodeBase records with id, name, order and type for the given ids,
            /// without child nodes, icons or details. The ids arrive as strings and are turned into
            /// numbers on the SQLite path.
            /// </summary>
            public List<NodeBase> GetNodeList(string[] NodeIDs)
            {
                IDataReader oDR = null;
                List<NodeBase> nodeList = new List<NodeBase>();

                // Each id string is parsed to an int and printed again before joining, so
                // {"3","07"} becomes "in (3,7)". A non-numeric entry throws a FormatException
                // while the SQL is being built, and that happens before the try is entered.
                if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                {
                    /// For SQLite db, use original approach to run the query
                    _sSQL = string.Format("select node_id, node_name, node_key, node_order from tbl_mast_nodes where node_id in ({0});", string.Join(",", Array.ConvertAll(NodeIDs, id => Convert.ToInt32(id).ToString())));
                    try
                    {
                        oDR = ExecuteReader(_sSQL);
                        while (oDR.Read())
                        {
                            // Only node_id, node_name, node_key and node_order are selected, so
                            // only those properties of the new record are set from the row.
                            NodeBase oItem = new NodeBase();
                            oItem.NodeID = Convert.ToInt32(oDR["node_id"].ToString());
                            oItem.NodeName = oDR["node_name"].ToString();
                            if (_Database.DbType != Database.DAShared.DbTypes.SQLite) 
                            {
                                oItem.NodeName170 = oDR["node_name_170"].ToString();
                            }                            
                            oItem.NodeOrder = Convert.ToInt32(oDR["node_order"].ToString());
                            oItem.TreeNodeType = (NodeBusinessLogic.TreeNodeTypes)Convert.ToInt32(oDR["node_key"].ToString());
                            // The query has no order by, so the list follows the rows as the
                            // database returns them and not the order of NodeIDs.
                            nodeList.Add(oItem);
                        }
                        oDR.Close();
                        return nodeList;
                    }
                    catch (Exception ex)
                    {
                        // Rethrows to the caller, and the finally block still closes the reader
                        // first.
                        throw ex;
                    }
                    finally
                    {
                        if (oDR != null)
                        {
                            oDR.Close();
                        }
                    }
                }
                else
                {
                    /// For other db type 
                    try
                    {
                        // Passes a null example object together with a NodeIDListFilter that
                        // carries the ids and the NodeBase class name, so the selection comes from
                        // the filter.
                        NodeBase tmpNodeBase = null;
                        NodeIDListFilter filter = new NodeIDListFilter(NodeIDs);
                        List<object> nodeBaseList = (List<object>)PersistenceFacade.GetInstance.Get(tmpNodeBase, filter, NodeBase.className);
                        for (int i = 0; i < nodeBaseList.Count; i++)
                        {
                            // Each returned element is cast to NodeBase, so an element of any
                            // other type would raise InvalidCastException, which the catch passes
                            // on.
                            nodeList.Add((NodeBase)nodeBaseList[i]);
                        }
                        return nodeList;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }                   
                }                
            }

            /// <summary>
            /// Loads the category nodes for a list of id strings, sorted by node_order, and
            /// attaches a CategoryDetail to each one. GetCategoryDetail is called once per returned
            /// node, so n nodes cost one list query plus n detail lookups.
            /// </summary>
            public List<MeasurementNode> GetMeasurementNodeList(string[] NodeIDs, bool WithAlarmLevel)
            {
                List<MeasurementNode> nodeList = new List<MeasurementNode>();
                try
                {
                    MeasurementNode tmpMeasurementNode = new MeasurementNode();
                    NodeIDListFilter filter = new NodeIDListFilter(NodeIDs);
                    // Sorts the result on node_order, so callers get categories in their stored
                    // display sequence and not in the order of NodeIDs.
                    OrderFilter orderFilter = new OrderFilter(OrderBy.node_order);
                    List<object> measurementNodeList = (List<object>)PersistenceFacade.GetInstance.Get(tmpMeasurementNode, filter, orderFilter, MeasurementNode.className);
                    for (int i = 0; i < measurementNodeList.Count; i++)
                    {
                        MeasurementNode oItem = (MeasurementNode)measurementNodeList[i];
                        oItem.CategoryDetail = this.GetCategoryDetail(Convert.ToInt32(oItem.NodeID));
                        // Adds the same object that oItem refers to, so the CategoryDetail set one
                        // line above is present on the element that goes into the list.
                        nodeList.Add((MeasurementNode)measurementNodeList[i]);
                    }
                    return nodeList;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Builds the subtree of NodeID with GetEntireNode and lets the two-argument GetNodeIDs
            /// fill the list with the id of that node and of the nodes below it. The ids come back
            /// as strings, the form DeleteNode joins into SQL.
            /// </summary>
            public List<string> GetNodeIDs(int NodeID)
            {
                List<string> ids = new List<string>();
                this.GetNodeIDs(ids, this.GetEntireNode(NodeID));
                return ids;
            }
            
            /// <summary>
            /// Runs without a transaction and rewraps any failure as a GARRALIAException for this
            /// overload.
            /// </summary>
            public bool DeleteNode(int NodeID)
            {
                try
                {
                    // The null transaction makes the SQLite path use ExecuteSQL instead of
                    // AttachAndExecuteSQL.
                    return DeleteNode(NodeID, null);
                }
                catch (Exception ex)
                {
                    throw new GARRALIAException(ex.Message, "NodeDataAccess", "DeleteNode(int NodeID)");
                }                
            }

            /// <summary>
            /// Deletes NodeID and every id that GetNodeIDs collects from its subtree. It returns
            /// false when no ids are collected, and it returns true only after the storage delete
            /// and RemoveNode(ids) have both run.
            /// </summary>
            public bool DeleteNode(int NodeID, IDbTransaction Trans)
            {
                List<string> ids = new List<string>();

                if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                {
                    try
                    {
                        // For example, node 5 with children 8 and 9 gives ids 5, 8 and 9 in the
                        // order GetNodeIDs adds them, and the statement becomes "delete from
                        // tbl_mast_nodes where node_id in (5,8,9);".
                        this.GetNodeIDs(ids, this.GetEntireNode(NodeID));
                        if (ids.Count > 0)
                        {
                            string[] nodeID = ids.ToArray();
                            this._sSQL = string.Format("delete from tbl_mast_nodes where node_id in ({0});", string.Join(",", nodeID));
                            // The transaction object itself is not passed on. Being non-null only
                            // chooses AttachAndExecuteSQL over ExecuteSQL.
                            if (Trans != null)
                            {
                                this.AttachAndExecuteSQL(this._sSQL);
                            }
                            else
                            {
                                this.ExecuteSQL(this._sSQL);
                            }
                            // Runs only after the delete statement returns. If the statement
                            // throws, RemoveNode is skipped and the exception goes to the caller.
                            this.RemoveNode(ids);
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else
                {
                    /// For database other than SQLite, use the Persistence away to delete node
                    try
                    {
                        this.GetNodeIDs(ids, this.GetEntireNode(NodeID));
                        if (ids.Count > 0)
                        {
                            string[] nodeID = ids.ToArray();
                            List<string> databaseNodeGuidList = new List<string>();
                            List<string> treeNodeGuidList = new List<string>();
                            List<string> measurementNodeGuidList = new List<string>();
                            // Each id is resolved to a guid by up to three lookups in the order
                            // Database, TreeNode, MeasurementNode. The first kind with exactly one
                            // match decides which guid list the guid goes into.
                            for (int i = 0; i < ids.Count; i++)
                            {
                                DatabaseNode tmpDatabaseNode = new DatabaseNode();
                                tmpDatabaseNode.NodeID = Convert.ToInt32(ids[i]);
                                List<object> fetchList = PersistenceFacade.GetInstance.Get(tmpDatabaseNode, DatabaseNode.className);
                                if (fetchList.Count == 1)
                                {
                                    DatabaseNode item = (DatabaseNode)fetchList[0];
                                    databaseNodeGuidList.Add(item.m_guid.ToString());
                                }
                                else
                                {
                                    TreeNode tmpTreeNode = new TreeNode();
                                    tmpTreeNode.NodeID = Convert.ToInt32(ids[i]);
                                    fetchList = PersistenceFacade.GetInstance.Get(tmpTreeNode, TreeNode.className);
                                    if (fetchList.Count == 1)
                                    {
                                        TreeNode item = (TreeNode)fetchList[0];
                                        treeNodeGuidList.Add(item.m_guid.ToString());
                                    }
                                    else
                                    {
                                        MeasurementNode tmpMeasurementNode = new MeasurementNode();
                                        tmpMeasurementNode.NodeID = Convert.ToInt32(ids[i]);
                                        fetchList = PersistenceFacade.GetInstance.Get(tmpMeasurementNode, MeasurementNode.className);
                                        if (fetchList.Count == 1)
                                        {
                                            MeasurementNode item = (MeasurementNode)fetchList[0];
                                            measurementNodeGuidList.Add(item.m_guid.ToString());
                                        }
                                        else
                                        {
                                            // An id that none of the three kinds resolves ends the
                                            // method with false. This happens before any Remove
                                            // call below, so nothing is removed on this path.
                                            return false;
                                        }
                                    }
                                }
                            }
                            // Removal runs per kind in three batches, and each batch runs only
                            // when its guid list has entries. Database nodes go first, then tree
                            // nodes, then measurement nodes.
                            if (databaseNodeGuidList.Count > 0)
                            {
                                DatabaseNode tmpDatabaseNode = new DatabaseNode();
                                GuidListFilter filter = new GuidListFilter(databaseNodeGuidList.ToArray());
                                PersistenceFacade.GetInstance.Remove(tmpDatabaseNode, filter, false);
                            }
                            if (treeNodeGuidList.Count > 0)
                            {
                                TreeNode tmpTreeNode = new TreeNode();
                                GuidListFilter filter = new GuidListFilter(treeNodeGuidList.ToArray());
                                PersistenceFacade.GetInstance.Remove(tmpTreeNode, filter, false);
                            }
                            if (measurementNodeGuidList.Count > 0)
                            {
                                MeasurementNode tmpMeasurementNode = new MeasurementNode();
                                GuidListFilter filter = new GuidListFilter(measurementNodeGuidList.ToArray());
                                PersistenceFacade.GetInstance.Remove(tmpMeasurementNode, filter, false);
                            }                            
                            // Called only after all non-empty batches have been removed without
                            // throwing, with the same string ids that were collected at the start.
                            this.RemoveNode(ids);
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }

            /// <summary>
            /// Reads the DatabaseIconID default setting and loads that image from _ImageManager.
            /// Returns null when the setting equals string.Empty. A non-numeric setting makes
            /// Convert.ToInt32 throw, and that exception is rethrown.
            /// </summary>
            public SystemImage.SysImage GetDatabaseIcon()
            {
                SystemConfig.SysConfigBusinessLogic sysBL = new SystemConfig.SysConfigBusinessLogic();
                SystemImage.SysImage image = null;
                IDataReader oDR = null;
                int? databseIconID = null;
                string strID = string.Empty;

                try
                {
                    strID = sysBL.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseIconID);
                    if (strID != string.Empty)
                    {
                        databseIconID = Convert.ToInt32(strID);
                    }
                    // databseIconID is set only when the setting was non-empty and parsed, so this
                    // check keeps RetrieveImage from being called without an id.
                    if (databseIconID != null)
                    {
                        image = _ImageManager.RetrieveImage(Convert.ToInt32(databseIconID));
                    }
                    return image;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (oDR != null)
                    {
                        oDR.Close();
                    }
                }
            }
            
            /// <summary>
            /// Looks up the id of the child named nodeName under parentID, or returns null when
            /// there is none. On SQLite the first matching row wins even if several match. On other
            /// databases each kind must match exactly once, and zero or several matches fall
            /// through to the next kind.
            /// </summary>
            public int? GetNodeID(string nodeName, int parentID)
            {
                if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                {
                    int? NodeID = null;
                    IDataReader oDR = null;
                    try
                    {
                        // Single quotes are doubled to stay inside the SQL literal, so a name such
                        // as O'Brien is written as 'O''Brien'. parentID is an int and goes in as
                        // digits.
                        _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};", nodeName.Replace("'", "''"), parentID);
                        oDR = ExecuteReader(_sSQL);
                        if (oDR.Read())
                        {
                            NodeID = Convert.ToInt32(oDR["node_id"].ToString());
                        }
                        oDR.Close();
                        return NodeID;
                    }
                    catch (Exception ex)
                    {
                        // Callers see a GARRALIAException naming this overload, carrying only the
                        // original message.
                        throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetNodeID(string nodeName, int parentID)");
                    }
                    finally
                    {
                        if (oDR != null)
                        {
                            oDR.Close();
                        }
                    }
                }
                else
                {
                    int? NodeID = null;
                    try
                    {
                        // Query by example on name and parent, tried for DatabaseNode, then
                        // TreeNode, then MeasurementNode. Only the first kind with exactly one hit
                        // supplies the id.
                        DatabaseNode tmpDatabaseNode = new DatabaseNode();
                        tmpDatabaseNode.NodeName = nodeName;
                        tmpDatabaseNode.ParentID = parentID;
                        List<object> dbNodeList = PersistenceFacade.GetInstance.Get(tmpDatabaseNode, DatabaseNode.className);
                        if (dbNodeList.Count == 1)
                        {
                            DatabaseNode item = (DatabaseNode)dbNodeList[0];
                            NodeID = item.NodeID;
                        }
                        else
                        {
                            TreeNode tmpTreeNode = new TreeNode();
                            tmpTreeNode.NodeName = nodeName;
                            tmpTreeNode.ParentID = parentID;
                            dbNodeList = PersistenceFacade.GetInstance.Get(tmpTreeNode, TreeNode.className);
                            if (dbNodeList.Count == 1)
                            {
                                TreeNode item = (TreeNode)dbNodeList[0];
                                NodeID = item.NodeID;
                            }
                            else
                            {
                                MeasurementNode tmpMeasurementNode = new MeasurementNode();
                                tmpMeasurementNode.NodeName = nodeName;
                                tmpMeasurementNode.ParentID = parentID;
                                dbNodeList = PersistenceFacade.GetInstance.Get(tmpMeasurementNode, MeasurementNode.className);
                                if (dbNodeList.Count == 1)
                                {
                                    MeasurementNode item = (MeasurementNode)dbNodeList[0];
                                    NodeID = item.NodeID;
                                }
                            }
                        }
                        return NodeID;
                    }
                    catch (Exception ex)
                    {
                        throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetNodeID(string nodeName, int parentID)");
                    }                      
                }

            }

            /// <summary>
            /// Maps a guid to its node id through PersistenceFacade for every DbType, with no
            /// SQLite branch. It probes DatabaseNode, TreeNode and MeasurementNode by m_guid in
            /// that order, accepts the first kind with exactly one match and returns null
            /// otherwise.
            /// </summary>
            public int? GetNodeID(Guid uid)
            {
                int? NodeID = null;
                try
                {
                    DatabaseNode tmpDatabaseNode = new DatabaseNode();
                    tmpDatabaseNode.m_guid = uid;
                    List<object> dbNodeList = PersistenceFacade.GetInstance.Get(tmpDatabaseNode, DatabaseNode.className);
                    if (dbNodeList.Count == 1)
                    {
                        DatabaseNode item = (DatabaseNode)dbNodeList[0];
                        NodeID = item.NodeID;
                    }
                    else
                    {
                        TreeNode tmpTreeNode = new TreeNode();
                        tmpTreeNode.m_guid = uid;
                        dbNodeList = PersistenceFacade.GetInstance.Get(tmpTreeNode, TreeNode.className);
                        if (dbNodeList.Count == 1)
                        {
                            TreeNode item = (TreeNode)dbNodeList[0];
                            NodeID = item.NodeID;
                        }
                        else
                        {
                            MeasurementNode tmpMeasurementNode = new MeasurementNode();
                            tmpMeasurementNode.m_guid = uid;
                            dbNodeList = PersistenceFacade.GetInstance.Get(tmpMeasurementNode, MeasurementNode.className);
                            if (dbNodeList.Count == 1)
                            {
                                MeasurementNode item = (MeasurementNode)dbNodeList[0];
                                NodeID = item.NodeID;
                            }
                        }
                    }
                    return NodeID;
                }
                catch (Exception ex)
                {
                    throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetNodeID(Guid uid)");
                }                   

            }

            /// <summary>
            /// Reports whether another node already uses CurrentNode's name. Tree nodes and
            /// categories are compared only with siblings under CurrentNode.ParentID. Database
            /// nodes are compared with every node whose node_key is Database, whatever their
            /// parent. EditEntry adds node_id&lt;&gt; so the node does not match itself. Non-SQLite
            /// queries count only rows with active=true.
            /// </summary>
            public bool NodeNameExsits(NodeBase CurrentNode, BLShared.UIModes CurrentMode)
            {
                IDataReader oDR = null;
                bool hasData = false;

                switch (CurrentMode)
                {
                    case BLShared.UIModes.NewEntry:
                        // The casts to TreeNode and, in the branch below, to MeasurementNode
                        // depend on TreeNodeType matching the object's real class. A mismatch
                        // throws InvalidCastException before any query is built.
                        if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};",
                                    ((TreeNode)CurrentNode).NodeName.Replace("'", "''"),
                                    ((TreeNode)CurrentNode).ParentID);
                            }
                            else 
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_parentid={1};",
                                    ((TreeNode)CurrentNode).NodeName.Replace("'", "''"),
                                    ((TreeNode)CurrentNode).ParentID);
                            }

                        }
                        else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};",
                                    ((MeasurementNode)CurrentNode).NodeName.Replace("'", "''"),
                                    ((MeasurementNode)CurrentNode).ParentID);
                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_parentid={1};",
                                    ((MeasurementNode)CurrentNode).NodeName.Replace("'", "''"),
                                    ((MeasurementNode)CurrentNode).ParentID);
                            }
                        }
                        else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)        
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                // For an int-backed enum, GetHashCode returns the underlying
                                // number, so node_key is compared with the integer value of
                                // TreeNodeTypes.Database.
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_key={1};",
                                    CurrentNode.NodeName.Replace("'", "''"),
                                    NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_key={1};",
                                    CurrentNode.NodeName.Replace("'", "''"),
                                    NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                            }
                        }
                        break;
                    case BLShared.UIModes.EditEntry:
                        if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                // For example, editing node 12 named Pump under parent 4 gives
                                // "... node_name='Pump' and node_id<>12 and node_parentid=4;", so
                                // only other siblings can make the result true.
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_parentid={2};",
                                    ((TreeNode)CurrentNode).NodeName.Replace("'", "''"), ((TreeNode)CurrentNode).NodeID, ((TreeNode)CurrentNode).ParentID);

                            }
                            else 
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_parentid={2};",
                                    ((TreeNode)CurrentNode).NodeName.Replace("'", "''"), ((TreeNode)CurrentNode).NodeID, ((TreeNode)CurrentNode).ParentID);
                            }

                        }
                        else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_parentid={2};",
                                    ((MeasurementNode)CurrentNode).NodeName.Replace("'", "''"), ((MeasurementNode)CurrentNode).NodeID, ((MeasurementNode)CurrentNode).ParentID);
                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_parentid={2};",
                                    ((MeasurementNode)CurrentNode).NodeName.Replace("'", "''"), ((MeasurementNode)CurrentNode).NodeID, ((MeasurementNode)CurrentNode).ParentID);
                            }
                        }
                        else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)             
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_key={2};",
                                    CurrentNode.NodeName.Replace("'", "''"), CurrentNode.NodeID,
                                    NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_key={2};",
                                    CurrentNode.NodeName.Replace("'", "''"), CurrentNode.NodeID,
                                    NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                            }
                        }
                        break;
                    default:
                        // Logged at Error level and then thrown outside the try below, so this
                        // exception does not pass through the catch or finally blocks.
                        Log.Instance.LogMsg(string.Format("Invalid mode {0} passed in to NodeNameExsits procedure", CurrentMode.ToString()), Log.Level.Error);
                        throw new Exception(string.Format("Invalid mode {0} passed in to NodeNameExsits procedure", CurrentMode.ToString()));
                }

                try
                {
                    oDR = ExecuteReader(_sSQL);
                    // Only existence matters: one returned row is enough to report true, and the
                    // row's content is not read.
                    if (oDR.Read())
                    {
                        hasData = true;
                    }
                    else
                    {
                        hasData = false;
                    }
                    oDR.Close();
                    return hasData;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (oDR != null)
                    {
                        oDR.Close();
                    }
                }
            }

            /// <summary>
            /// This function is used for checking duplicate node name.
            /// Node name can't duplicate in the same node parentID
            /// If the CurrentMode is NewEntry, the ignored node id is 0
            /// If the CurrentMode is EditEntry, the ignored node id is its node id
            /// </summary>
            /// <param name="CurrentNode"></param>
            /// <param name="CurrentMode"></param>
            /// <returns></returns>
             public bool NodeNameExists(NodeBase CurrentNode, int targetNodeId, BLShared.UIModes CurrentMode)
            {
                // Works like NodeNameExsits, except that the parent compared for tree nodes and
                // categories is targetNodeId instead of CurrentNode.ParentID. This lets the name
                // be checked under any parent the caller chooses. Database nodes still ignore the
                // parent and check names across all Database-keyed rows.
                IDataReader oDR = null;
                bool hasData = false;

                switch (CurrentMode)
                {
                    case BLShared.UIModes.NewEntry:
                        if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                // For example, a tree node named Line A checked against
                                // targetNodeId 20 gives "... node_name='Line A' and
                                // node_parentid=20;".
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};",
                                    ((TreeNode)CurrentNode).NodeName.Replace("'", "''"),
                                    targetNodeId);
                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_parentid={1};",
                                    ((TreeNode)CurrentNode).NodeName.Replace("'", "''"),
                                    targetNodeId);
                            }

                        }
                        else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_parentid={1};",
                                    ((MeasurementNode)CurrentNode).NodeName.Replace("'", "''"),
                                    targetNodeId);
                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_parentid={1};",
                                    ((MeasurementNode)CurrentNode).NodeName.Replace("'", "''"),
                                    targetNodeId);
                            }
                        }
                        else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_key={1};",
                                    CurrentNode.NodeName.Replace("'", "''"),
                                    NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_key={1};",
                                    CurrentNode.NodeName.Replace("'", "''"),
                                    NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                            }
                        }
                        break;
                    case BLShared.UIModes.EditEntry:
                        if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                // EditEntry still excludes CurrentNode's own NodeID, while the
                                // sibling group is taken from targetNodeId.
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_parentid={2};",
                                    ((TreeNode)CurrentNode).NodeName.Replace("'", "''"), ((TreeNode)CurrentNode).NodeID, targetNodeId);

                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_parentid={2};",
                                    ((TreeNode)CurrentNode).NodeName.Replace("'", "''"), ((TreeNode)CurrentNode).NodeID, targetNodeId);
                            }

                        }
                        else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_parentid={2};",
                                    ((MeasurementNode)CurrentNode).NodeName.Replace("'", "''"), ((MeasurementNode)CurrentNode).NodeID, targetNodeId);
                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_parentid={2};",
                                    ((MeasurementNode)CurrentNode).NodeName.Replace("'", "''"), ((MeasurementNode)CurrentNode).NodeID, targetNodeId);
                            }
                        }
                        else if (CurrentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                        {
                            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}' and node_id<>{1} and node_key={2};",
                                    CurrentNode.NodeName.Replace("'", "''"), CurrentNode.NodeID,
                                    NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                            }
                            else
                            {
                                this._sSQL = string.Format("select node_id from tbl_mast_nodes where active=true and node_name='{0}' and node_id<>{1} and node_key={2};",
                                    CurrentNode.NodeName.Replace("'", "''"), CurrentNode.NodeID,
                                    NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                            }
                        }
                        break;
                    default:
                        // Same handling as the other overload: log, then throw outside the try.
                        Log.Instance.LogMsg(string.Format("Invalid mode {0} passed in to NodeNameExsits procedure", CurrentMode.ToString()), Log.Level.Error);
                        throw new Exception(string.Format("Invalid mode {0} passed in to NodeNameExsits procedure", CurrentMode.ToString()));
                }

                try
                {
                    // Runs whichever statement the switch left in _sSQL and returns true when at
                    // least one row comes back.
                    oDR = ExecuteReader(_sSQL);
                    if (oDR.Read())
                    {
                        hasData = true;
                    }
                    else
                    {
                        hasData = false;
                    }
                    oDR.Close();
                    return hasData;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (oDR != null)
                    {
                        oDR.Close();
                    }
                }
            }
            
            /// <summary>
            /// Returns the next free node_order under a parent: the largest existing order plus
            /// one, or 0 when the parent has no children. For example, children with orders 0, 1
            /// and 4 give 5. On non-SQLite databases only active rows are counted.
            /// </summary>
            public int GetNextOrderNumber(int NodeParentID)
            {
                IDataReader oDR = null;
                int iOrderNumber = 0;
                if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                {
                    // The case expression makes the query return 0 instead of a null max when
                    // there are no rows, so the Convert.ToInt32 below always receives a number.
                    this._sSQL = "select case when max(node_order) is null then 0 else max(node_order)+1 end as next_order from tbl_mast_nodes "
                    + "where node_parentid=" + NodeParentID.ToString() + ";";
                }
                else
                {
                    this._sSQL = "select case when max(node_order) is null then 0 else max(node_order)+1 end as next_order from tbl_mast_nodes "
                    + " where active=true and node_parentid=" + NodeParentID.ToString() + ";";
                }
                try
                {
                    // This call passes true as a second argument to ExecuteReader, unlike the
                    // single-argument calls elsewhere in this class.
                    oDR = ExecuteReader(_sSQL, true);
                    if (oDR.Read())
                    {
                        // Read through its string form and parsed. If no row is read, iOrderNumber
                        // keeps its starting value 0.
                        iOrderNumber = Convert.ToInt32(oDR["next_order"].ToString());
                    }
                    oDR.Close();
                    return iOrderNumber;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (oDR != null)
                    {
                        oDR.Close();
                    }
                }
            }
            
            /// <summary>
            /// Returns true only when the category's soft_id maps to the Ultrasound_Extended or
            /// Acoustic_Extended sensor group. No categorydetail row, or an empty soft_id, gives
            /// false without asking the sensor logic. The same SQL is used for every DbType.
            /// </summary>
            public bool IsExtendedCategory(int CategoryID)
            {
                Sensor.SensorBusinessLogic sensorbus = new Sensor.SensorBusinessLogic();

                IDataReader oDR = null;
                bool bExtended = false;
                string strSoftID = string.Empty;
                // CategoryID is an int, so only digits are appended to the statement.
                this._sSQL = "select soft_id from tbl_mast_categorydetail where node_id=" + CategoryID + ";";

                try
                {

                    oDR = ExecuteReader(_sSQL);
                    if (oDR.Read())
                    {
                        strSoftID = oDR["soft_id"].ToString();
                    }
                    // Closed before RetrieveSensorGroupType is called, so no reader from this
                    // method is still open during that lookup.
                    oDR.Close();

                    if (strSoftID != string.Empty)
                    {
                        Sensor.SensorBusinessLogic.SensorGroups group = sensorbus.RetrieveSensorGroupType(strSoftID);
                        if (group == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended || group == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Extended)
                        {
                            bExtended = true;
                        }
                        else
                        {
                            bExtended = false;
                        }
                    }

                    return bExtended;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (oDR != null)
                    {
                        oDR.Close();
                    }
                }
            }

            #endregion

            #region Private method
            /// <summary>
            /// Loads the node ParentID with the one-argument GetNode and counts the call in
            /// NodeCounter, whether or not a node is found. When found, it fetches four lists
            /// scoped to ParentID (node records, node images, navigation image relations and
            /// category details) and passes them together to FillNode, which fills targetNode from
            /// them.
            /// </summary>
            private NodeBase GetTreeStructure(int ParentID)
            {
                try
                {
                    NodeBase targetNode = this.GetNode(ParentID);
                    this.NodeCounter++;

                    if (targetNode != null)
                    {
                        // Wall-clock timing of the list loading and FillNode. It is logged in
                        // seconds at Verbose level, for example 0.25 for a quarter second.
                        DateTime start = System.DateTime.Now;

                        List<NodeBase> nodeList = this.GetAllNodeRecords(ParentID);
                        List<SystemImage.NodeImageRel> nodeImgList = this.GetAllNodeImages(ParentID);
                        List<SystemImage.NodeImageRel> navImgList = this.GetAllNavImageRel(ParentID);
                        List<CategoryDetail> categoryDetailList = this.GetAllCategoryDetails(ParentID);
                        this.FillNode(targetNode, nodeList, nodeImgList, navImgList, categoryDetailList);

                        double timeSpent = System.DateTime.Now.Subtract(start).TotalSeconds;
                        Log.Instance.LogMsg("Time spent to FillNode(): " + timeSpent.ToString() + " sec", Log.Level.Verbose);
                    }

                    // Returns null when the node was not found; in that case none of the four
                    // lists are fetched.
                    return targetNode;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Loads the node with the same flags as GetNode and then fills it with FillNode.
            /// WithNavigationImage is passed only to GetNode, because this FillNode overload takes
            /// just the icon, event and alarm-level flags.
            /// </summary>
            private NodeBase GetTreeStructure(int ParentID, bool WithNodeIcons, bool WithNavigationImage, bool WithEvents, bool WithAlarmLevel)
            {
                try
                {
                    NodeBase targetNode = this.GetNode(ParentID, WithNodeIcons, WithNavigationImage, WithEvents, WithAlarmLevel);
                    this.FillNode(targetNode, WithNodeIcons, WithEvents, WithAlarmLevel);
                    return targetNode;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Fills the given node in place through FillNodeFrom340 and returns that same
            /// instance, so the caller's reference and the return value point to one object.
            /// </summary>
            private NodeBase GetTreeStructureFrom340(NodeBase databaseNode)
            {
                try
                {
                    this.FillNodeFrom340(databaseNode);
                    return databaseNode;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Walks down from ParentNode and appends categories to CategoryList. A database node
            /// reloads its child tree nodes and recurses into each. A tree node reloads its
            /// children, recurses when it has any and adds its own subcategories only when it has
            /// none, so only leaf tree nodes contribute. Other node types add nothing. Each visited
            /// node's ChildNodes is replaced with a freshly loaded list.
            /// </summary>
            private void FillCategories(NodeBase ParentNode, List<MeasurementNode> CategoryList)
            {
                try
                {
                    switch (ParentNode.TreeNodeType)
                    {
                        case NodeBusinessLogic.TreeNodeTypes.Database:
                            // The as cast gives null when the object is not a DatabaseNode, which
                            // would throw NullReferenceException on the next line, so TreeNodeType
                            // must match the object's class.
                            DatabaseNode databaseNode = ParentNode as DatabaseNode;
                            databaseNode.ChildNodes = this.GetTreeNodes(Convert.ToInt32(databaseNode.NodeID));
                            // A database node with no child tree nodes adds nothing to
                            // CategoryList, because only tree nodes call GetSubCategories.
                            for (int i = 0; i < databaseNode.ChildNodes.Count; i++)
                            {
                                this.FillCategories(databaseNode.ChildNodes[i], CategoryList);
                            }
                            break;
                        case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                            TreeNode treeNode = ParentNode as TreeNode;
                            treeNode.ChildNodes = this.GetTreeNodes(Convert.ToInt32(treeNode.NodeID));
                            if (treeNode.ChildNodes.Count > 0)
                            {
                                for (int i = 0; i < treeNode.ChildNodes.Count; i++)
                                {
                                    this.FillCategories(treeNode.ChildNodes[i], CategoryList);
                                }
                            }
                            else
                            {
                                // For example, database D with tree node A, whose children B and C
                                // have no children, appends the subcategories of B and then those
                                // of C, and none directly under A, because A has child tree nodes.
                                CategoryList.AddRange(this.GetSubCategories(Convert.ToInt32(treeNode.NodeID)));
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            #endregion
        }               
    }
}
