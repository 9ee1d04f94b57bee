// NodeDataAccess: data related to nodes will be processed here
//
// UPDATES:
// 441122, Allow to save with specified Node ID
//

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using UltraWave_Suite.SystemImage;

using UltraWave_Suite.Persistency.DAL;


namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : Database.DataAccess
    {
        #region Insert Tree Node

        /// <summary>
        /// Inserts one tree node and returns the node_id it receives, or null when no id comes
        /// back. On SQLite it runs a hand-built insert in its own transaction and saves the node's
        /// icons and navigation image under the new id in that same transaction. It commits only
        /// when an id was read. On other database types the node goes through PersistenceFacade
        /// inside _Database's own transaction. In both paths a clone carrying the new id is put
        /// into _TreeNodeList.
        /// </summary>
        private int? SaveTreeNodeNode(TreeNode CurrentTreeNode)
        {
            IDataReader dr = null;
            IDbTransaction t = null;

            int? iNodeID = null;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID, CurrentTreeNode.TreeNodeType.GetHashCode(), CurrentTreeNode.NodeOrder);

                // The last-insert-id statement is appended to the same command text. One
                // ExecuteReader then both inserts the row and yields the generated id, which the
                // code below takes from the first column of the first row.
                _sSQL = _sSQL + _Database.LastInsertID("");

                IDbCommand cmd = this._Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = this._Database.GetConnection();
                // The connection is opened before GetTransaction so the transaction is started on
                // it. The command is then bound to that same transaction, so the insert and the
                // image saves that reuse t belong to one unit of work.
                this._Database.OpenConnection();

                t = this._Database.GetTransaction();
                cmd.Transaction = t;

                try
                {
                    // The id arrives as whatever type the provider returns. It is turned into a
                    // string and parsed, so a value of 42 becomes "42" and then 42. If the reader
                    // has no row, iNodeID stays null.
                    dr = cmd.ExecuteReader();
                    if (dr.Read()) iNodeID = Convert.ToInt32(dr[0].ToString());
                    // The reader is closed here, before SaveNodeImages and SaveNodeImage issue
                    // their own commands on this connection. The close in the finally block covers
                    // only the exception path.
                    dr.Close();

                    // A null id means the insert gave nothing back, so the transaction is rolled
                    // back and null is returned. With an id, the icon and navigation-image rows
                    // are written under it and everything commits together.
                    if (iNodeID != null)
                    {
                        // Save Icon
                        if (CurrentTreeNode.NodeIcons.Count > 0)
                            SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(iNodeID), t);

                        // Save Navigation Image
                        if (CurrentTreeNode.NavigationImage != null)
                            SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(iNodeID), t);

                        // Commit
                        t.Commit();

                        // On this path _TreeNodeList changes only after Commit has succeeded, so a
                        // rolled-back row never reaches it. Any entry already stored under the new
                        // id is removed first. A clone of the caller's node, stamped with the new
                        // id, is then added through AddTreeNode.
                        TreeNode NewTreeNode = CurrentTreeNode.Clone() as TreeNode;
                        NewTreeNode.NodeID = iNodeID;

                        if (_TreeNodeList.ContainsKey(iNodeID))
                        {
                            _TreeNodeList.Remove(iNodeID);
                        }
                        AddTreeNode(NewTreeNode);

                    }
                    else
                        t.Rollback();

                    return iNodeID;
                }
                catch (Exception er)
                {
                    // A failure in the insert, the image saves or the commit rolls back the whole
                    // transaction before the exception goes to the caller.
                    t.Rollback();
                    throw er;
                }
                finally
                {
                    // This cleanup runs on every exit. The reader and the transaction are
                    // released, and the connection is closed unless TransactionScopeEnabled is
                    // set, in which case it is left open.
                    if (dr != null) dr.Close();
                    if (t != null) t.Dispose();
                    if (!_Database.TransactionScopeEnabled) this._Database.CloseConnection();
                }
            }

            // On the non-SQLite path the transaction lives on _Database itself rather than in a
            // local variable. SaveNodeImages and SaveNodeImage reach it through
            // _Database.CurrentTransaction.
            this._Database.OpenConnection();
            this._Database.BeginTransaction();

            try
            {
                // NodeID and m_guid are cleared on the caller's object before Set, so the facade
                // receives the node without its previous identity. The new id is then read back
                // from what the facade returns, not taken from CurrentTreeNode.
                CurrentTreeNode.m_guid = Guid.Empty;
                CurrentTreeNode.NodeID = null;

                PersistenceFacade facade = PersistenceFacade.GetInstance;
                facade.Set(CurrentTreeNode);

                // Get is called with the saved node as the lookup under TreeNode.className. Only a
                // single returned object is taken as the new node; zero or several results leave
                // iNodeID null.
                List<object> lstObjs = facade.Get(CurrentTreeNode, TreeNode.className);

                if (lstObjs.Count == 1)
                {
                    iNodeID = Convert.ToInt32(((TreeNode)lstObjs[0]).NodeID);
                }

                // Save Icon
                if (CurrentTreeNode.NodeIcons.Count > 0)
                    SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(iNodeID), _Database.CurrentTransaction);

                // Save Navigation Image
                if (CurrentTreeNode.NavigationImage != null)
                    SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(iNodeID), _Database.CurrentTransaction);

                // Commit
                this._Database.CommitTransaction();

                // As on the SQLite path, the cache is touched only after CommitTransaction. When
                // no id was found, the clone is made but not added.
                TreeNode NewTreeNode = CurrentTreeNode.Clone() as TreeNode;
                NewTreeNode.NodeID = iNodeID;

                if (iNodeID != null)
                {
                    if (_TreeNodeList.ContainsKey(iNodeID))
                    {
                        _TreeNodeList.Remove(iNodeID);
                    }
                    AddTreeNode(NewTreeNode);
                }

                return iNodeID;
            }
            catch (Exception ex)
            {
                // On failure the database transaction is rolled back and the facade cache is
                // cleared along with it, then the exception is rethrown.
                this._Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw ex;
            }
            finally
            {
                if (t != null) t.Dispose();
            }
        }

        /// <summary>
        /// Does the same insert as the single-argument overload, with two switches and an extra
        /// node_type_340 column. WithIcons decides whether the icons and navigation image are
        /// written. PreserveID decides whether the caller's NodeID is written into node_id instead
        /// of leaving it to the database. On SQLite the row is committed but _TreeNodeList is not
        /// changed. On other types the clone is cached before the commit.
        /// </summary>
        private int? SaveTreeNodeNode(TreeNode CurrentTreeNode, bool WithIcons, bool PreserveID)
        {
            IDataReader dr = null;
            IDbTransaction t = null;

            int? iNodeID = null;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                if (PreserveID)
                {
                    // With PreserveID the caller's id is written as the first column, so a node
                    // whose NodeID is 17 is inserted with node_id 17. The value returned by the
                    // method is still the one read back from the appended last-insert-id
                    // statement.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_parentid, node_key, node_order, node_type_340) values ({0},'{1}',{2},{3},{4},{5});";
                    _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeID, CurrentTreeNode.NodeName.Replace("'", "''"),
                        CurrentTreeNode.ParentID, CurrentTreeNode.TreeNodeType.GetHashCode(), CurrentTreeNode.NodeOrder, CurrentTreeNode.GetTreeNodeType340().GetHashCode());
                }
                else
                {
                    // Without PreserveID the node_id column is left out and the database assigns
                    // it. In both forms node_type_340 is stored from the hash code of
                    // GetTreeNodeType340, in the same way node_key comes from TreeNodeType.
                    _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order, node_type_340) values ('{0}',{1},{2},{3},{4});";
                    _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID,
                        CurrentTreeNode.TreeNodeType.GetHashCode(), CurrentTreeNode.NodeOrder, CurrentTreeNode.GetTreeNodeType340().GetHashCode());
                }
                _sSQL = _sSQL + _Database.LastInsertID("");

                IDbCommand cmd = this._Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                t = this._Database.GetTransaction();
                cmd.Transaction = t;

                try
                {
                    dr = cmd.ExecuteReader();
                    if (dr.Read()) iNodeID = Convert.ToInt32(dr[0].ToString());
                    dr.Close();

                    if (iNodeID != null)
                    {
                        // With WithIcons false, only the node row is committed and no image rows
                        // are written for it, even when NodeIcons has entries.
                        if (WithIcons)
                        {
                            // Save Icon
                            if (CurrentTreeNode.NodeIcons.Count > 0)
                                SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(iNodeID), t);

                            // Save Navigation Image
                            if (CurrentTreeNode.NavigationImage != null)
                                SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(iNodeID), t);
                        }

                        // Commit
                        t.Commit();

                        TreeNode NewTreeNode = CurrentTreeNode.Clone() as TreeNode;
                        NewTreeNode.NodeID = iNodeID;
                    }
                    else
                    {
                        t.Rollback();
                    }

                    return iNodeID;
                }
                catch (Exception er)
                {
                    t.Rollback();
                    throw er;
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (t != null) t.Dispose();
                    if (!_Database.TransactionScopeEnabled) this._Database.CloseConnection();
                }
            }

            // 441122
            if (!PreserveID)
            {
                // When PreserveID is set, the caller's NodeID and m_guid are kept and passed to
                // Set unchanged. Otherwise both are cleared, as in the single-argument overload.
                CurrentTreeNode.m_guid = Guid.Empty;
                CurrentTreeNode.NodeID = null;
            }

            this._Database.OpenConnection();
            this._Database.BeginTransaction();

            try
            {
                PersistenceFacade facade = PersistenceFacade.GetInstance;
                facade.Set(CurrentTreeNode);

                List<object> lstObjs = facade.Get(CurrentTreeNode, TreeNode.className);

                // Images are written only inside this branch. That means they are saved only when
                // exactly one stored object came back, and always under the id read from it.
                if (lstObjs.Count == 1)
                {
                    iNodeID = Convert.ToInt32(((TreeNode)lstObjs[0]).NodeID);

                    if (WithIcons)
                    {
                        // Save Icon
                        if (CurrentTreeNode.NodeIcons.Count > 0)
                            SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(iNodeID), _Database.CurrentTransaction);

                        // Save Navigation Image
                        if (CurrentTreeNode.NavigationImage != null)
                            SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(iNodeID), _Database.CurrentTransaction);

                    }
                }

                // In this overload the clone goes into _TreeNodeList before CommitTransaction. If
                // the commit throws, the catch below rolls back the database, but the cache entry
                // has already been added.
                TreeNode NewTreeNode = CurrentTreeNode.Clone() as TreeNode;
                NewTreeNode.NodeID = iNodeID;

                if (_TreeNodeList.ContainsKey(iNodeID))
                {
                    _TreeNodeList.Remove(iNodeID);
                }
                AddTreeNode(NewTreeNode);

                // Commit Transaction
                this._Database.CommitTransaction();

                return iNodeID;
            }
            catch (Exception ex)
            {
                this._Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw ex;
            }
            finally
            {
                if (t != null) t.Dispose();
            }
        }

        /// <summary>
        /// To be used when adding multiple sample into a database
        /// Currently only used for DAT import
        /// </summary>
        /// <param name="CurrentTreeNode"></param>
        /// <param name="WithIcons"></param>
        /// <param name="PreserveID"></param>
        /// <param name="Trans"></param>
        /// <returns></returns>
        private int? SaveTreeNodeNode(TreeNode CurrentTreeNode, bool WithIcons, bool PreserveID, IDbTransaction Trans)
        {
            // On SQLite this overload works entirely inside the caller's Trans. It does not open
            // or close the connection, and it never commits, rolls back or disposes the
            // transaction. The caller decides when a whole batch of inserted nodes becomes
            // permanent, while each node's cache entry is added right after its own insert.
            IDataReader dr = null;

            int? iNodeID = null;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                if (PreserveID)
                {
                    // Both insert forms in this overload write node_id (when preserved), name,
                    // parent, type code and order, without node_type_340. They mirror the
                    // single-argument overload rather than the two-switch one.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_parentid, node_key, node_order) values ({0},'{1}',{2},{3},{4});";
                    _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeID, CurrentTreeNode.NodeName.Replace("'", "''"),
                        CurrentTreeNode.ParentID, CurrentTreeNode.TreeNodeType.GetHashCode(), CurrentTreeNode.NodeOrder);
                }
                else
                {
                    _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                    _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID,
                        CurrentTreeNode.TreeNodeType.GetHashCode(), CurrentTreeNode.NodeOrder);
                }

                _sSQL = _sSQL + _Database.LastInsertID("");

                IDbCommand cmd = this._Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = this._Database.GetConnection();

                // The command is bound to the caller's Trans. The connection taken from _Database
                // is not opened here, so it has to be open already from whoever began Trans.
                cmd.Transaction = Trans;

                try
                {
                    dr = cmd.ExecuteReader();

                    if (dr.Read()) iNodeID = Convert.ToInt32(dr[0].ToString());

                    dr.Close();

                    // With no id, nothing is rolled back here. Null is returned and the caller's
                    // transaction is left as it was.
                    if (iNodeID != null)
                    {
                        if (WithIcons)
                        {
                            // Save Icon
                            if (CurrentTreeNode.NodeIcons.Count > 0)
                                SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(iNodeID), Trans);

                            // Save Navigation Image
                            if (CurrentTreeNode.NavigationImage != null)
                                SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(iNodeID), Trans);
                        }

                        TreeNode NewTreeNode = CurrentTreeNode.Clone() as TreeNode;
                        NewTreeNode.NodeID = iNodeID;

                        if (_TreeNodeList.ContainsKey(iNodeID))
                        {
                            _TreeNodeList.Remove(iNodeID);
                        }
                        AddTreeNode(NewTreeNode);
                    }

                    return iNodeID;
                }
                catch (Exception er)
                {
                    // The exception is rethrown with no rollback, leaving Trans for the caller to
                    // undo. Only the reader is closed in the finally block.
                    throw er;
                }
                finally
                {
                    if (dr != null) dr.Close();
                }
            }

            // 441122
            if (!PreserveID)
            {
                CurrentTreeNode.m_guid = Guid.Empty;
                CurrentTreeNode.NodeID = null;
            }

            this._Database.OpenConnection();
            this._Database.BeginTransaction();

            try
            {
                PersistenceFacade facade = PersistenceFacade.GetInstance;
                facade.Set(CurrentTreeNode);

                List<object> lstObjs = facade.Get(CurrentTreeNode, TreeNode.className);

                // As in the other facade paths, the id and the image saves depend on exactly one
                // object coming back from Get.
                if (lstObjs.Count == 1)
                {
                    iNodeID = Convert.ToInt32(((TreeNode)lstObjs[0]).NodeID);

                    if (WithIcons)
                    {
                        // Save Icon
                        if (CurrentTreeNode.NodeIcons.Count > 0)
                            SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(iNodeID), _Database.CurrentTransaction);

                        // Save Navigation Image
                        if (CurrentTreeNode.NavigationImage != null)
                            SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(iNodeID), _Database.CurrentTransaction);
                    }
                }

                TreeNode NewTreeNode = CurrentTreeNode.Clone() as TreeNode;
                NewTreeNode.NodeID = iNodeID;

                if (iNodeID != null)
                {
                    if (_TreeNodeList.ContainsKey(iNodeID))
                    {
                        _TreeNodeList.Remove(iNodeID);
                    }
                    AddTreeNode(NewTreeNode);
                }

                return iNodeID;
            }
            catch (Exception exCslaDataPortal)
            {
                throw exCslaDataPortal;
            }
        }

        #endregion;

        #region Insert Category

        /// <summary>
        /// Inserts a measurement node's row and then its CategoryDetail, linked by the new node id,
        /// and returns that id or null. On SQLite both writes share one local transaction that is
        /// committed only when an id came back. Elsewhere they share _Database's current
        /// transaction. In both paths a clone with the new id goes into _TreeNodeList through
        /// AddCategory.
        /// </summary>
        private int? SaveCategoryNode(MeasurementNode CurrentCategory)
        {
            IDataReader dr = null;
            IDbTransaction t = null;

            int? iNodeID = null;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                _sSQL = string.Format(_sSQL, CurrentCategory.NodeName.Replace("'", "''"), CurrentCategory.ParentID, CurrentCategory.TreeNodeType.GetHashCode(), CurrentCategory.NodeOrder);

                _sSQL = _sSQL + _Database.LastInsertID("");

                IDbCommand cmd = this._Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                t = this._Database.GetTransaction();
                cmd.Transaction = t;

                try
                {
                    dr = cmd.ExecuteReader();
                    if (dr.Read()) iNodeID = Convert.ToInt32(dr[0].ToString());
                    dr.Close();

                    // CategoryID must be set to the new node id before SaveCategoryDetail runs,
                    // because that id is what ties the detail to this node. The caller's
                    // CategoryDetail object is changed in place. Detail and node row then commit
                    // or roll back together.
                    if (iNodeID != null)
                    {
                        // Category ID...another clone
                        CurrentCategory.CategoryDetail.CategoryID = iNodeID;

                        // Save CategoryDetail
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, t);

                        // Commit
                        t.Commit();

                        // The cache update comes after Commit. Any existing entry under the new id
                        // is removed, then the clone is handed to AddCategory rather than
                        // AddTreeNode.
                        MeasurementNode NewTreeNode = CurrentCategory.Clone() as MeasurementNode;
                        NewTreeNode.NodeID = iNodeID;

                        if (_TreeNodeList.ContainsKey(iNodeID))
                        {
                            _TreeNodeList.Remove(iNodeID);
                        }
                        AddCategory(NewTreeNode);
                    }
                    else
                        t.Rollback();

                    return iNodeID;
                }
                catch (Exception er)
                {
                    t.Rollback();
                    throw er;
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (t != null) t.Dispose();
                    if (!_Database.TransactionScopeEnabled) this._Database.CloseConnection();

                }
            }

            this._Database.OpenConnection();
            this._Database.BeginTransaction();

            // Here the identity fields are cleared after the transaction has begun, whereas the
            // tree-node overloads clear them first. Either way, Set receives the category without
            // its previous NodeID and m_guid.
            CurrentCategory.NodeID = null;
            CurrentCategory.m_guid = Guid.Empty;

            try
            {
                PersistenceFacade facade = PersistenceFacade.GetInstance;
                facade.Set(CurrentCategory);

                List<object> lstObjs = facade.Get(CurrentCategory, MeasurementNode.className);

                if (lstObjs.Count == 1)
                {
                    iNodeID = Convert.ToInt32(((MeasurementNode)lstObjs[0]).NodeID);

                    if (iNodeID != null)
                    {
                        // Category ID
                        CurrentCategory.CategoryDetail.CategoryID = iNodeID;

                        // Save CategoryDetail
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                    }
                }

                // In the facade path the clone is cached before CommitTransaction, so a failed
                // commit still leaves the entry in _TreeNodeList after the rollback.
                MeasurementNode NewTreeNode = CurrentCategory.Clone() as MeasurementNode;
                NewTreeNode.NodeID = iNodeID;

                if (_TreeNodeList.ContainsKey(iNodeID))
                {
                    _TreeNodeList.Remove(iNodeID);
                }
                AddCategory(NewTreeNode);

                // Commit Transaction
                this._Database.CommitTransaction();

                return iNodeID;
            }
            catch (Exception ex)
            {
                this._Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw ex;
            }
            finally
            {
                if (t != null) t.Dispose();
            }
        }

        /// <summary>
        /// A PreserveID variant of SaveCategoryNode that also writes node_type_340. On SQLite it
        /// commits the row and its CategoryDetail without touching _TreeNodeList. On other types it
        /// keeps or clears the identity according to PreserveID, and caches the clone before
        /// committing.
        /// </summary>
        private int? SaveCategoryNode(MeasurementNode CurrentCategory, bool PreserveID)
        {
            IDataReader dr = null;
            IDbTransaction t = null;

            int? iNodeID = null;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                if (PreserveID)
                {
                    // With PreserveID a category whose NodeID is 8 is inserted with node_id 8. The
                    // CategoryDetail is then saved with CategoryID set from the id read back.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_parentid, node_key, node_order, node_type_340) values ({0},'{1}',{2},{3},{4},{5});";
                    _sSQL = string.Format(_sSQL, CurrentCategory.NodeID, CurrentCategory.NodeName.Replace("'", "''"),
                        CurrentCategory.ParentID, CurrentCategory.TreeNodeType.GetHashCode(), CurrentCategory.NodeOrder, CurrentCategory.GetTreeNodeType340().GetHashCode());
                }
                else
                {
                    _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order, node_type_340) values ('{0}',{1},{2},{3},{4});";
                    _sSQL = string.Format(_sSQL, CurrentCategory.NodeName.Replace("'", "''"), CurrentCategory.ParentID, CurrentCategory.TreeNodeType.GetHashCode(), CurrentCategory.NodeOrder, CurrentCategory.GetTreeNodeType340().GetHashCode());
                }

                _sSQL = _sSQL + _Database.LastInsertID("");

                IDbCommand cmd = this._Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                t = this._Database.GetTransaction();
                cmd.Transaction = t;

                try
                {
                    dr = cmd.ExecuteReader();
                    if (dr.Read()) iNodeID = Convert.ToInt32(dr[0].ToString());
                    dr.Close();

                    if (iNodeID != null)
                    {
                        // Category ID...another clone
                        CurrentCategory.CategoryDetail.CategoryID = iNodeID;

                        // Save CategoryDetail
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, t);

                        // Commit
                        t.Commit();
                    }
                    else
                        t.Rollback();

                    return iNodeID;
                }
                catch (Exception er)
                {
                    t.Rollback();
                    throw er;
                }
                finally
                {
                    if (dr != null) dr.Close();
                    if (t != null) t.Dispose();
                    if (!_Database.TransactionScopeEnabled) this._Database.CloseConnection();
                }
            }

            // Only a category saved without PreserveID loses its NodeID and m_guid before Set.
            // With PreserveID the facade sees the caller's identity.
            if (!PreserveID)
            {
                CurrentCategory.m_guid = Guid.Empty;
                CurrentCategory.NodeID = null;
            }

            this._Database.OpenConnection();
            this._Database.BeginTransaction();

            try
            {
                PersistenceFacade facade = PersistenceFacade.GetInstance;
                facade.Set(CurrentCategory);

                List<object> lstObjs = facade.Get(CurrentCategory, MeasurementNode.className);

                if (lstObjs.Count == 1)
                {
                    iNodeID = Convert.ToInt32(((MeasurementNode)lstObjs[0]).NodeID);

                    if (iNodeID != null)
                    {
                        // Category ID
                        CurrentCategory.CategoryDetail.CategoryID = iNodeID;

                        // Save CategoryDetail
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                    }
                }

                MeasurementNode NewTreeNode = CurrentCategory.Clone() as MeasurementNode;
                NewTreeNode.NodeID = iNodeID;

                if (_TreeNodeList.ContainsKey(iNodeID))
                {
                    _TreeNodeList.Remove(iNodeID);
                }
                AddCategory(NewTreeNode);

                // Commit Transaction
                this._Database.CommitTransaction();

                return iNodeID;
            }
            catch (Exception ex)
            {
                this._Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw ex;
            }
            finally
            {
                if (t != null) t.Dispose();
            }
        }

        //Summary: DAT Save sample using this
        private int? SaveCategoryNode(MeasurementNode CurrentCategory, bool WithAlarms, IDbTransaction Trans)
        {
            // On SQLite this variant runs inside the caller's Trans and leaves commit, rollback
            // and connection handling to the caller. The node row, its CategoryDetail and the
            // cache entry are all written before that commit happens.
            IDataReader dr = null;

            int? iNodeID = null;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                _sSQL = string.Format(_sSQL, CurrentCategory.NodeName.Replace("'", "''"), CurrentCategory.ParentID, CurrentCategory.TreeNodeType.GetHashCode(), CurrentCategory.NodeOrder);

                _sSQL = _sSQL + _Database.LastInsertID("");

                IDbCommand cmd = this._Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = this._Database.GetConnection();

                // No connection is opened and no transaction is created here; the command simply
                // joins Trans, as the matching tree-node overload does.
                cmd.Transaction = Trans;

                try
                {
                    dr = cmd.ExecuteReader();
                    if (dr.Read()) iNodeID = Convert.ToInt32(dr[0].ToString());
                    dr.Close();

                    if (iNodeID != null)
                    {
                        // Category ID...another clone
                        CurrentCategory.CategoryDetail.CategoryID = iNodeID;

                        // Save CategoryDetail
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, Trans);

                        MeasurementNode NewTreeNode = CurrentCategory.Clone() as MeasurementNode;
                        NewTreeNode.NodeID = iNodeID;

                        if (_TreeNodeList.ContainsKey(iNodeID))
                        {
                            _TreeNodeList.Remove(iNodeID);
                        }
                        AddCategory(NewTreeNode);
                    }

                    // This log line is written at Verbose on every SQLite save through this
                    // method, including when no id came back. A null int? prints as an empty
                    // string after "new id= ".
                    Log.Instance.LogMsg("measurement node saved to DB " + this._Database.DbType.ToString() + " new id= " + iNodeID.ToString() + " info " + CurrentCategory.ToString(), Log.Level.Verbose);

                    return iNodeID;
                }
                catch (Exception er)
                {
                    // Exceptions go back to the caller with Trans untouched. The caller's rollback
                    // is what undoes a partly written node and detail.
                    throw er;
                }
                finally
                {
                    if (dr != null) dr.Close();
                }
            }

            this._Database.OpenConnection();
            this._Database.BeginTransaction();

            CurrentCategory.NodeID = null;
            CurrentCategory.m_guid = Guid.Empty;

            try
            {
                PersistenceFacade facade = PersistenceFacade.GetInstance;
                facade.Set(CurrentCategory);

                List<object> lstObjs = facade.Get(CurrentCategory, MeasurementNode.className);

                if (lstObjs.Count == 1)
                {
                    iNodeID = Convert.ToInt32(((MeasurementNode)lstObjs[0]).NodeID);

                    if (iNodeID != null)
                    {
                        // Category ID
                        CurrentCategory.CategoryDetail.CategoryID = iNodeID;

                        // Save CategoryDetail
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                    }
                }

                MeasurementNode NewTreeNode = CurrentCategory.Clone() as MeasurementNode;
                NewTreeNode.NodeID = iNodeID;

                if (iNodeID != null)
                {
                    if (_TreeNodeList.ContainsKey(iNodeID))
                    {
                        _TreeNodeList.Remove(iNodeID);
                    }
                    AddCategory(NewTreeNode);
                }

                return iNodeID;
            }
            catch (Exception exCslaDataPortal)
            {
                throw exCslaDataPortal;
            }
        }

        #endregion;

        #region Database
        /// <summary>
        /// Returns true exactly when SaveDatabaseNode returns a non-null id. The id itself is
        /// discarded.
        /// </summary>
        public bool SaveDatabase(DatabaseNode CurrentDatabase)
        {
            if (SaveDatabaseNode(CurrentDatabase) != null) return true;
            return false;
        }

        /// <summary>
        /// Saves the node and then reloads it by the new id through GetDatabase, so the returned
        /// node is read back from storage with its icon attached. The result is null when the save
        /// gave no id or the reload found no row.
        /// </summary>
        public DatabaseNode SaveAndGetDatabase(DatabaseNode CurrentDatabase)
        {
            DatabaseNode oUltraSonicDatabase = null;
            int? iNewDatabaseID = SaveDatabaseNode(CurrentDatabase);
            if (iNewDatabaseID != null) oUltraSonicDatabase = GetDatabase(Convert.ToInt32(iNewDatabaseID));

            return oUltraSonicDatabase;
        }

        /// <summary>
        /// Updates an existing database node. On SQLite it changes only node_name and node_order of
        /// the row with this NodeID, plus its node image, in one transaction. ModifyDatabase runs
        /// only after a successful commit. The method returns true or throws; it has no path that
        /// returns false.
        /// </summary>
        public bool UpdateDatabase(DatabaseNode CurrentDatabase)
        {
            IDbTransaction t = null;
            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                // For NodeName Plant A, NodeOrder 3 and NodeID 12, this gives: update
                // tbl_mast_nodes set node_name='Plant A', node_order=3 where node_id=12.
                // node_parentid is left as it is.
                _sSQL = "update tbl_mast_nodes set node_name='{0}', node_order={1} where node_id={2};";
                _sSQL = string.Format(_sSQL, CurrentDatabase.NodeName.Replace("'", "''"),
                    CurrentDatabase.NodeOrder, CurrentDatabase.NodeID);

                IDbCommand cmd = this._Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = this._Database.GetConnection();
                this._Database.OpenConnection();

                t = this._Database.GetTransaction();
                cmd.Transaction = t;
                try
                {
                    // The row update and the NodeImage update from DatabaseIcon run on the same
                    // transaction t. The name, order and icon therefore commit or roll back
                    // together.
                    cmd.ExecuteNonQuery();

                    // Save Image
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon, Convert.ToInt32(CurrentDatabase.NodeID), t);

                    t.Commit();

                    // ModifyDatabase is reached only after Commit returns. Any failure in the
                    // update, the image or the commit jumps to the catch, so the in-memory copy is
                    // not changed for a rolled-back update.
                    this.ModifyDatabase(CurrentDatabase);

                    return true;
                }
                catch (Exception er)
                {
                    t.Rollback();
                    throw er;
                }
                finally
                {
                    if (t != null) t.Dispose();
                    if (!_Database.TransactionScopeEnabled) this._Database.CloseConnection();
                }
            }

            this._Database.OpenConnection();
            this._Database.BeginTransaction();

            try
            {
                PersistenceFacade facade = PersistenceFacade.GetInstance;
                // On the non-SQLite path Set stores the whole DatabaseNode through the facade, not
                // only its name and order. The image update and ModifyDatabase then follow the
                // same order as on SQLite.
                facade.Set(CurrentDatabase);

                // Save Image
                UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon, Convert.ToInt32(CurrentDatabase.NodeID), _Database.CurrentTransaction);

                // Commit Transaction
                this._Database.CommitTransaction();

                this.ModifyDatabase(CurrentDatabase);

                return true;
            }
            catch (Exception ex)
            {
                this._Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw ex;
            }
            finally
            {
                if (t != null) t.Dispose();
            }
        }

        /// <summary>
        /// Loads a database node by id, or returns null when none is found. SQLite reads the row
        /// with plain SQL, while other types use a facade lookup that must yield exactly one
        /// object. In both cases only the first image from RetrieveNodeImagesAttachWithNode becomes
        /// DatabaseIcon.
        /// </summary>
        public DatabaseNode GetDatabase(int DatabaseID)
        {
            IDataReader dr = null;
            DatabaseNode oDB = null;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id={0};", DatabaseID);

                try
                {
                    // The class's own ExecuteReader helper takes the SQL text directly, so no
                    // command or transaction is set up in this method.
                    dr = this.ExecuteReader(_sSQL);

                    if (dr.Read())
                    {
                        oDB = new DatabaseNode();
                        // Each column is read as a string and parsed, so a node_parentid of 0
                        // arrives as "0" and becomes 0. A NULL column gives an empty string, which
                        // Convert.ToInt32 rejects with a FormatException.
                        oDB.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        oDB.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != Database.DAShared.DbTypes.SQLite) oDB.NodeName170 = dr["node_name_170"].ToString();

                        oDB.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        oDB.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());
                    }
                    dr.Close();

                    if (oDB != null)
                    {
                        // Icons
                        List<SysImage> lstSystemImage = _ImageManager.RetrieveNodeImagesAttachWithNode(DatabaseID);
                        // Only the first returned image is kept. When the list is empty,
                        // DatabaseIcon keeps whatever the new DatabaseNode started with.
                        if (lstSystemImage.Count > 0) oDB.DatabaseIcon = lstSystemImage[0];
                    }

                    return oDB;
                }
                catch (Exception er)
                {
                    throw er;
                }
                finally
                {
                    if (dr != null) dr.Close();
                }
            }

            try
            {
                PersistenceFacade facade = PersistenceFacade.GetInstance;

                // A fresh DatabaseNode with only NodeID set serves as the lookup object for
                // facade.Get. Zero or several results leave oDB null, and null is returned.
                DatabaseNode clone = new DatabaseNode();
                clone.NodeID = DatabaseID;

                List<object> lstObjs = facade.Get(clone, DatabaseNode.className);

                if (lstObjs.Count == 1)
                {
                    oDB = (DatabaseNode)lstObjs[0];

                    // Icons
                    List<SysImage> lstSystemImage = _ImageManager.RetrieveNodeImagesAttachWithNode(DatabaseID);
                    if (lstSystemImage.Count > 0) oDB.DatabaseIcon = lstSystemImage[0];
                }

                return oDB;
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Loads a database node by name and works like the id overload. The name is quote-doubled
        /// for the WHERE clause, and the icon lookup uses the node_id read from the row. If several
        /// rows share the name, only the first one the reader returns is used.
        /// </summary>
        public DatabaseNode GetDatabase(string DatabaseName)
        {
            IDataReader dr = null;
            DatabaseNode oDB = null;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_name='{0}';", DatabaseName.Replace("'", "''"));
                try
                {
                    dr = this.ExecuteReader(_sSQL);

                    if (dr.Read())
                    {
                        oDB = new DatabaseNode();
                        oDB.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        oDB.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != Database.DAShared.DbTypes.SQLite) oDB.NodeName170 = dr["node_name_170"].ToString();

                        oDB.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        oDB.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());
                    }
                    dr.Close();

                    if (oDB != null)
                    {
                        // Icons
                        List<SysImage> lstSystemImage = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(oDB.NodeID));
                        if (lstSystemImage.Count > 0) oDB.DatabaseIcon = lstSystemImage[0];
                    }

                    return oDB;
                }
                catch (Exception er)
                {
                    throw er;
                }
                finally
                {
                    if (dr != null) dr.Close();
                }
            }

            try
            {
                PersistenceFacade facade = PersistenceFacade.GetInstance;

                DatabaseNode clone = new DatabaseNode();
                // The facade lookup by name requires exactly one match. Where the SQLite path
                // would take the first of several same-named rows, this path returns null.
                clone.NodeName = DatabaseName;

                List<object> lstObjs = facade.Get(clone, DatabaseNode.className);

                if (lstObjs.Count == 1)
                {
                    oDB = (DatabaseNode)lstObjs[0];

                    // Icons
                    List<SysImage> lstSystemImage = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(oDB.NodeID));
                    if (lstSystemImage.Count > 0) oDB.DatabaseIcon = lstSystemImage[0];
                }

                return oDB;
            }
            catch (Exception er)
            {
                throw er;
            }

        }



        #endregion;

    }
}
