/*
 * Reads and writes the nodes kept in tbl_mast_nodes: database-level nodes, tree nodes and
 * categories. Almost every public method branches on _Database.DbType. SQLite gets SQL text built
 * into the shared _sSQL field and run through ExecuteReader, and every other type goes through
 * PersistenceFacade.GetInstance with DatabaseNode or TreeNode prototypes plus filters. Node rows
 * are read first and the reader is closed, and only then are images attached through
 * _ImageManager, one lookup per node. GetEntireDatabaseForBackup combines these readers with
 * GetNodeIDs and GetCategories into one TreeStructure. UpdateTreeNode writes the node and its
 * images in one transaction and calls ModifyTreeNode only after the commit.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using UltraWave_Suite.Database;
using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model.Filters;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        #region Public Methods

        /// <summary>
        /// Answers whether a node with exactly this name exists. The SQLite query does not filter
        /// on node_key, so a node of any type with that name makes the result true. On other
        /// database types, a facade result count above zero means it exists.
        /// </summary>
        public bool GetDatabaseExists(string DatabaseName)
        {
            IDataReader drDatabase = null;
            bool bDatabaseExists = false;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Single quotes in the name are doubled so the value stays inside the SQL string
                // literal. For example, Pump'A becomes 'Pump''A'.
                _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}';", DatabaseName.Replace("'", "''"));
                try
                {
                    drDatabase = ExecuteReader(_sSQL);
                    // Only existence matters, so one successful Read is enough and the remaining
                    // rows, if any, are not read.
                    if (drDatabase.Read())
                    {
                        bDatabaseExists = true;
                    }
                    // The reader is closed before returning, and the finally block also closes it
                    // when ExecuteReader or Read throws.
                    drDatabase.Close();
                    return bDatabaseExists;
                }
                catch (Exception expection)
                {
                    throw expection;
                }
                finally
                {
                    if (drDatabase != null)
                    {
                        drDatabase.Close();
                    }
                }
            }
            else
            {
                bool bDatabExists = false;
                try
                {
                    // The facade receives a DatabaseNode whose only assigned property is NodeName,
                    // under DatabaseNode.className. Any returned entry counts as a match.
                    if (PersistenceFacade.GetInstance.Get(
                        new DatabaseNode()
                        {
                            NodeName=  DatabaseName                           
                        }, DatabaseNode.className).Count > 0)
                    {
                        bDatabExists = true;
                    }
                    return bDatabExists;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Loads one node by id as a DatabaseNode and returns null when nothing is found. When
        /// WithIcons is set, only the first attached image becomes DatabaseIcon. For example, node
        /// 7 with images [a, b] gets icon a, and a node with no images keeps the icon it had.
        /// </summary>
        public DatabaseNode GetDatabase(int  DatabaseID, bool WithIcons)
        {
            IDataReader drTreeNode = null;
            DatabaseNode Database = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // DatabaseID is an int, so formatting it straight into the query always yields a
                // numeric literal with no quoting needed.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id={0};", DatabaseID);
                try
                {
                    drTreeNode = ExecuteReader(_sSQL);
                    if (drTreeNode.Read())
                    {
                        Database = new DatabaseNode();
                        Database.NodeID = Convert.ToInt32(drTreeNode["node_id"].ToString());
                        Database.NodeName = drTreeNode["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            Database.NodeName170 = drTreeNode["node_name_170"].ToString();
                        }
                        Database.ParentID = Convert.ToInt32(drTreeNode["node_parentid"].ToString());
                        Database.NodeOrder = Convert.ToInt32(drTreeNode["node_order"].ToString());
                    }
                    drTreeNode.Close();
                    // Icons are fetched only after the reader is closed, and only when a row was
                    // actually found. This keeps a second query from running while the first
                    // reader is open.
                    if (Database != null && WithIcons)
                    {
                        List<SysImage> TreeNodeImages = _ImageManager.RetrieveNodeImagesAttachWithNode(DatabaseID);
                        if (TreeNodeImages.Count > 0)
                        {
                            Database.DatabaseIcon = TreeNodeImages[0];
                        }
                    }
                    // Convert.ToString of a null object returns an empty string, so this log line
                    // works when no row matched.
                    Log.Instance.LogMsg("database node read from DB - " + _Database.DbType.ToString() + " Info - " + Convert.ToString(Database), Log.Level.Verbose);
                    return Database;
                }
                catch (Exception expection)
                {
                    throw expection;
                }
                finally
                {
                    if (drTreeNode != null)
                    {
                        drTreeNode.Close();
                    }
                }
            }
            else
            {
                try
                {
                    List<object> results = PersistenceFacade.GetInstance.Get(
                        new DatabaseNode()
                        {
                            NodeID = DatabaseID
                        }, DatabaseNode.className);

                    // Exactly one result is required. Zero results, or several for the same
                    // NodeID, leave Database null, and null is what gets returned.
                    if (results.Count == 1)
                    {
                        Database = (DatabaseNode)results[0];
                        if (WithIcons)
                        {
                            List<SysImage> TreeNodeImages = _ImageManager.RetrieveNodeImagesAttachWithNode(DatabaseID);
                            if (TreeNodeImages.Count > 0)
                            {
                                Database.DatabaseIcon = TreeNodeImages[0];
                            }
                        }
                    }

                    Log.Instance.LogMsg("database node read from DB - " + _Database.DbType.ToString() + "\n\rInfo - " + Convert.ToString(Database), Log.Level.Verbose);
                    return Database;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Returns every node whose node_key equals the Database tree node type, ordered by
        /// node_id. Icon lookups are always made, one image query per returned node, and the first
        /// image becomes DatabaseIcon.
        /// </summary>
        public List<DatabaseNode> GetDatabases()
        {
            IDataReader drDatabase = null;
            List<DatabaseNode> lstDatabases = new List<DatabaseNode>();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Calling GetHashCode on an int-based enum member gives its numeric value, so the
                // node type is compared as an integer against node_key.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_key={0} order by node_id;", NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                try
                {
                    drDatabase = ExecuteReader(_sSQL);
                    while (drDatabase.Read())
                    {
                        DatabaseNode Database = new DatabaseNode();
                        Database.NodeID = Convert.ToInt32(drDatabase["node_id"].ToString());
                        Database.NodeName = drDatabase["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            Database.NodeName170 = drDatabase["node_name_170"].ToString();
                        }
                        Database.ParentID = Convert.ToInt32(drDatabase["node_parentid"].ToString());
                        Database.NodeOrder = Convert.ToInt32(drDatabase["node_order"].ToString());
                        lstDatabases.Add(Database);
                    }
                    drDatabase.Close();

                    // The icon loop starts only after the reader is closed, so each
                    // RetrieveNodeImagesAttachWithNode call runs its own query without an open
                    // reader.
                    for (int i = 0; i < lstDatabases.Count; i++)
                    {
                        List<SysImage> TreeNodeImages = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(lstDatabases[i].NodeID));
                        if (TreeNodeImages.Count > 0)
                        {
                            lstDatabases[i].DatabaseIcon = TreeNodeImages[0];
                        }
                    }
                    return lstDatabases;
                }
                catch (Exception expection)
                {
                    throw expection;
                }
                finally
                {
                    if (drDatabase != null)
                    {
                        drDatabase.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // The facade gets a blank DatabaseNode prototype and an ordering on node_id.
                    // Which rows come back is decided by the facade for DatabaseNode.className.
                    List<object> Databases = PersistenceFacade.GetInstance.Get(new DatabaseNode(),
                        new OrderFilter(OrderBy.node_id),
                        DatabaseNode.className);
                    // Each returned object is cast to DatabaseNode. An entry of another type would
                    // throw InvalidCastException, which is rethrown.
                    for (int i = 0; i < Databases.Count; i++)
                    {
                        List<SysImage> TreeNodeImages = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((DatabaseNode)Databases[i]).NodeID));
                        if (TreeNodeImages.Count > 0)
                        {
                            ((DatabaseNode)Databases[i]).DatabaseIcon = TreeNodeImages[0];
                        }
                        lstDatabases.Add((DatabaseNode)Databases[i]);
                    }
                    return lstDatabases;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Returns the same database nodes in the same node_id order as the parameterless overload.
        /// It skips all image queries when WithIcon is false and logs each node at Verbose level.
        /// Only the SQLite branch logs a failure at Error level before rethrowing.
        /// </summary>
        public List<DatabaseNode> GetDatabases(bool WithIcon)
        {
            IDataReader drDatabase = null;
            List<DatabaseNode> lstDatabases = new List<DatabaseNode>();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_key={0} order by node_id;", NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
                try
                {
                    drDatabase = ExecuteReader(_sSQL);
                    while (drDatabase.Read())
                    {
                        DatabaseNode Database = new DatabaseNode();
                        Database.NodeID = Convert.ToInt32(drDatabase["node_id"].ToString());
                        Database.NodeName = drDatabase["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            Database.NodeName170 = drDatabase["node_name_170"].ToString();
                        }
                        Database.ParentID = Convert.ToInt32(drDatabase["node_parentid"].ToString());
                        Database.NodeOrder = Convert.ToInt32(drDatabase["node_order"].ToString());
                        Log.Instance.LogMsg("database node read from DB - " + _Database.DbType.ToString() + "\nInfo - " + Database.ToString(), Log.Level.Verbose);
                        lstDatabases.Add(Database);
                    }
                    drDatabase.Close();
                    // When icons are requested, images are attached after the reader is closed, so
                    // no image query runs while node rows are still being read.
                    if (WithIcon)
                    {
                        for (int i = 0; i < lstDatabases.Count; i++)
                        {
                            List<SysImage> TreeNodeImages = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(lstDatabases[i].NodeID));
                            if (TreeNodeImages.Count > 0)
                            {
                                lstDatabases[i].DatabaseIcon = TreeNodeImages[0];
                            }
                        }
                    }
                    return lstDatabases;
                }
                catch (Exception expection)
                {
                    Log.Instance.LogMsg("List<Database> GetDatabases(bool WithIcon) Exception: " + expection.Message, Log.Level.Error);
                    throw expection;
                }
                finally
                {
                    if (drDatabase != null)
                    {
                        drDatabase.Close();
                    }
                }
            }
            else
            {
                try
                {
                    List<object> Databases = PersistenceFacade.GetInstance.Get(new DatabaseNode(),
                        new OrderFilter(OrderBy.node_id),
                        DatabaseNode.className);
                    for (int i = 0; i < Databases.Count; i++)
                    {
                        // Here WithIcon is tested inside the loop, so the facade query itself is
                        // the same whether or not icons are wanted.
                        if (WithIcon)
                        {
                            List<SysImage> TreeNodeImages = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((DatabaseNode)Databases[i]).NodeID));
                            if (TreeNodeImages.Count > 0)
                            {
                                ((DatabaseNode)Databases[i]).DatabaseIcon = TreeNodeImages[0];
                            }
                        }
                        Log.Instance.LogMsg("database node read from DB - " + _Database.DbType.ToString() + "\nInfo - " + ((DatabaseNode)Databases[i]).ToString(), Log.Level.Verbose);
                        lstDatabases.Add((DatabaseNode)Databases[i]);
                    }
                    return lstDatabases;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Reads rows from the location table rather than tbl_mast_nodes and maps them onto
        /// DatabaseNode: id to NodeID, shortname to NodeName and tagid to Guid. Only SQLite is
        /// queried. Any other database type gets an empty list.
        /// </summary>
        public List<DatabaseNode> GetLocations()
        {
            IDataReader drDatabase = null;
            List<DatabaseNode> lstDatabases = new List<DatabaseNode>();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                StringBuilder SQL = new StringBuilder();
                SQL.Append("select id, shortname, tagid from location;");
                try
                {
                    // The command is built and the connection opened directly through _Database
                    // instead of through ExecuteReader. The query text stays in a local
                    // StringBuilder, and _sSQL is left untouched.
                    IDbCommand cmd = _Database.GetCommand();
                    cmd.CommandText = SQL.ToString();
                    cmd.Connection = _Database.GetConnection();
                    _Database.OpenConnection();
                    drDatabase = cmd.ExecuteReader();
                    while (drDatabase.Read())
                    {
                        DatabaseNode Database = new DatabaseNode();
                        Database.NodeID = Convert.ToInt32(drDatabase["id"].ToString());
                        Database.NodeName = drDatabase["shortname"].ToString();
                        // new Guid(string) throws FormatException when tagid does not parse as a
                        // GUID, for example an empty value. That exception is logged at Error
                        // level and rethrown, and no partial list is returned.
                        Database.Guid = new Guid(drDatabase["tagid"].ToString());
                        Log.Instance.LogMsg("database node read from DB - " + _Database.DbType.ToString() + "\nInfo - " + Database.ToString(), Log.Level.Verbose);
                        lstDatabases.Add(Database);
                    }
                    drDatabase.Close();
                    return lstDatabases;
                }
                catch (Exception expection)
                {
                    Log.Instance.LogMsg("List<Database> GetLocations() Exception: " + expection.Message, Log.Level.Error);
                    throw expection;
                }
                finally
                {
                    if (drDatabase != null)
                    {
                        drDatabase.Close();
                    }
                }
            }
            // This line is reached only when DbType is not SQLite, so the list here is always
            // empty.
            return lstDatabases;
        }

        /// <summary>
        /// Returns database nodes limited to the given ids, ordered by node_id, always with the
        /// first attached image as DatabaseIcon. Ids that match no database node are simply absent
        /// from the result, and no error is raised.
        /// </summary>
        public List<DatabaseNode> GetDatabases(string[] DatabaseIDs)
        {
            IDataReader drDatabase = null;
            List<DatabaseNode> lstDatabases = new List<DatabaseNode>();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Each id is run through Convert.ToInt32 and written back as text, so only
                // integers reach the IN list. For example, {"3", " 12"} becomes "3,12". A
                // non-numeric id throws FormatException before any query runs.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_key={0} and node_id in ({1}) order by node_id;",
                                NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode(), string.Join(",", Array.ConvertAll(DatabaseIDs, id => Convert.ToInt32(id).ToString())));
                try
                {
                    drDatabase = ExecuteReader(_sSQL, true);
                    while (drDatabase.Read())
                    {
                        DatabaseNode Database = new DatabaseNode();
                        Database.NodeID = Convert.ToInt32(drDatabase["node_id"].ToString());
                        Database.NodeName = drDatabase["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            Database.NodeName170 = drDatabase["node_name_170"].ToString();
                        }
                        Database.ParentID = Convert.ToInt32(drDatabase["node_parentid"].ToString());
                        Database.NodeOrder = Convert.ToInt32(drDatabase["node_order"].ToString());
                        lstDatabases.Add(Database);
                    }
                    drDatabase.Close();

                    for (int i = 0; i < lstDatabases.Count; i++)
                    {
                        List<SysImage> TreeNodeImages = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(lstDatabases[i].NodeID));
                        if (TreeNodeImages.Count > 0)
                        {
                            lstDatabases[i].DatabaseIcon = TreeNodeImages[0];
                        }
                    }
                    return lstDatabases;
                }
                catch (Exception expection)
                {
                    throw expection;
                }
                finally
                {
                    if (drDatabase != null)
                    {
                        drDatabase.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // The facade path passes the id strings unchanged in a NodeIDListFilter and
                    // orders the results by node_id, matching the SQLite ordering.
                    List<object> Databases = PersistenceFacade.GetInstance.Get(new DatabaseNode(),
                        new NodeIDListFilter(DatabaseIDs),
                        new OrderFilter(OrderBy.node_id),
                        DatabaseNode.className);

                    for (int i = 0; i < Databases.Count; i++)
                    {
                        List<SysImage> TreeNodeImages = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((DatabaseNode)Databases[i]).NodeID));
                        if (TreeNodeImages.Count > 0)
                        {
                            ((DatabaseNode)Databases[i]).DatabaseIcon = TreeNodeImages[0];
                        }
                        lstDatabases.Add((DatabaseNode)Databases[i]);
                    }
                    return lstDatabases;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Loads the whole tree rooted at DatabaseID through GetTreeStructure. The as cast returns
        /// null when the root is not a DatabaseNode, or when nothing is returned.
        /// </summary>
        public DatabaseNode GetEntireDatabase(int DatabaseID)
        {
            return GetTreeStructure(DatabaseID) as DatabaseNode;
        }

        /// <summary>
        /// Same as the one-argument form, but forwards the four load flags unchanged to
        /// GetTreeStructure. The result is null when the root is not a DatabaseNode.
        /// </summary>
        public DatabaseNode GetEntireDatabase(int DatabaseID, bool WithNodeIcons, bool WithNavigationImage, bool WithEvents, bool WithAlarmLevel)
        {
            return GetTreeStructure(DatabaseID, WithNodeIcons, WithNavigationImage, WithEvents, WithAlarmLevel) as DatabaseNode;
        }

        /// <summary>
        /// Builds the tree from an existing node object through GetTreeStructureFrom340. The result
        /// is null when it is not a DatabaseNode.
        /// </summary>
        public DatabaseNode GetEntireDatabaseFrom340(NodeBase databaseNode)
        {
            return GetTreeStructureFrom340(databaseNode) as DatabaseNode;
        }

        /// <summary>
        /// Gathers everything kept for a backup of one database: the database node with its
        /// attached operators, every tree node and category under it, and, if asked, the
        /// measurements of each category. It returns null without further queries when the database
        /// node is not found.
        /// </summary>
        public BackupRestore.TreeStructure GetEntireDatabaseForBackup(int DatabaseID, bool LoadMeasurements)
        {
            Measurement.MeasurementBusinessLogic MeasurementManager = null;
            BackupRestore.TreeStructure DatabaseTree = null;
            DatabaseNode Database = null;

            Database = GetDatabase(DatabaseID);
            if (Database != null)
            {
                Operator.OperatorBusinessLogic operatorManager = new Operator.OperatorBusinessLogic();
                // Operators are attached to the database node itself, so they travel inside
                // DatabaseTree.DatabaseNode rather than in a separate list.
                Database.Operators = operatorManager.RetrieveAttachedOperators(DatabaseID, false);

                DatabaseTree = new BackupRestore.TreeStructure();
                DatabaseTree.DatabaseNode = Database;

                // The node ids under the database come back as strings and are passed as arrays to
                // both batch readers. When there are none, TreeNodeList and CategoryList keep
                // whatever the TreeStructure constructor set.
                List<string> lstNodeID = GetNodeIDs(DatabaseID);
                if (lstNodeID.Count > 0)
                {
                    DatabaseTree.TreeNodeList = GetTreeNodes(lstNodeID.ToArray());
                    DatabaseTree.CategoryList = GetCategories(lstNodeID.ToArray());
                }

                // Measurements are read per category, with a new MeasurementBusinessLogic keyed by
                // that category's node id. The sensor group of the category's sensor decides which
                // list receives the rows. For example, a Humidity_Temperature category adds to
                // HumidityMeasurements, and a group not listed in the switch adds nothing.
                if (LoadMeasurements)
                {
                    BackupRestore.MeasureList measurements = new BackupRestore.MeasureList();
                    for (int i = 0; i < DatabaseTree.CategoryList.Count; i++)
                    {
                        MeasurementManager = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(DatabaseTree.CategoryList[i].NodeID));

                        switch (DatabaseTree.CategoryList[i].CategoryDetail.CategorySensor.SensorGroupType)
                        {
                            case Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                                measurements.UltrasoundExtendedMeasurements.AddRange(MeasurementManager.RetrieveUltrasoundExtendedMeasurements(string.Empty));
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                                measurements.HumidityMeasurements.AddRange(MeasurementManager.RetrieveHumidityMeasurements());
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                                measurements.AcousticExtendedMeasurements.AddRange(MeasurementManager.RetrieveAcousticExtendedMeasurements(string.Empty));
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.RPM:
                                measurements.RPMMeasurements.AddRange(MeasurementManager.RetrieveRPMMeasurements());
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.Tempreture:
                                measurements.TempretureMeasurements.AddRange(MeasurementManager.RetrieveTemperatureMeasurements());
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.MassFlow:
                                measurements.MassFlowMeasurements.AddRange(MeasurementManager.RetrieveMassFlowMeasurements());
                                break;
                        }
                    }
                    // The measurement set is attached only when LoadMeasurements is true.
                    // Otherwise DatabaseTree.Measurements keeps its default.
                    DatabaseTree.Measurements = measurements;
                }
            }

            return DatabaseTree;
        }

        /// <summary>
        /// Returns true when SaveTreeNodeNode yields an id and false when it yields null. The saved
        /// node is not re-read.
        /// </summary>
        public bool SaveTreeNode(TreeNode CurrentTreeNode)
        {
            if (SaveTreeNodeNode(CurrentTreeNode) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves the node, then re-reads it through GetTreeNode(int). The returned object therefore
        /// reflects what was stored, including icons, navigation image and ChildNodeType, and is a
        /// new object rather than the one passed in. Returns null when the save yields no id.
        /// </summary>
        public TreeNode SaveAndGetTreeNode(TreeNode CurrentTreeNode)
        {
            TreeNode savedTreeNode = null;
            int? savedNodeID = SaveTreeNodeNode(CurrentTreeNode);
            if (savedNodeID != null)
            {
                savedTreeNode = GetTreeNode(Convert.ToInt32(savedNodeID));
            }
            return savedTreeNode;
        }

        /// <summary>
        /// Updates a node and both kinds of image in one transaction, then calls ModifyTreeNode.
        /// Returns true on success and otherwise rolls back and rethrows. On SQLite the command is
        /// built here. Elsewhere, PersistenceFacade.Set writes the node under the transaction that
        /// _Database keeps as CurrentTransaction.
        /// </summary>
        public bool UpdateTreeNode(TreeNode CurrentTreeNode)
        {
            IDbTransaction cTransaction = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Only the name, parent and order are updated. The node_key and id of the row stay
                // as they were.
                _sSQL = "update tbl_mast_nodes set node_name='{0}', node_parentid={1}, node_order={2} where node_id={3};";
                // The name has its single quotes doubled. ParentID, NodeOrder and NodeID are
                // formatted directly as numbers.
                _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID, CurrentTreeNode.NodeOrder, CurrentTreeNode.NodeID);

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                // The transaction is set on the command before it runs. The same transaction
                // object is then passed to both image updates, so either all three changes commit
                // or none do.
                cTransaction = _Database.GetTransaction();
                cmd.Transaction = cTransaction;

                try
                {
                    cmd.ExecuteNonQuery();
                    UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), cTransaction);
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), cTransaction);
                    cTransaction.Commit();
                    // ModifyTreeNode is called only after a successful commit, so it never runs
                    // for an update that was rolled back.
                    ModifyTreeNode(CurrentTreeNode);
                    return true;
                }
                catch (Exception expection)
                {
                    cTransaction.Rollback();
                    throw expection;
                }
                finally
                {
                    if (cTransaction != null)
                    {
                        cTransaction.Dispose();
                    }
                    // The connection stays open when TransactionScopeEnabled is true. Otherwise it
                    // is closed on both success and failure.
                    if (!_Database.TransactionScopeEnabled)
                    {
                        _Database.CloseConnection();
                    }
                }
            }
            else
            {
                // This path uses the transaction that _Database begins and tracks, and the image
                // updates receive it through _Database.CurrentTransaction instead of a local
                // variable.
                _Database.OpenConnection();
                _Database.BeginTransaction();
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                    UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                    _Database.CommitTransaction();
                    ModifyTreeNode(CurrentTreeNode);
                    return true;
                }
                catch (Exception expection)
                {
                    _Database.RollBackTransaction();
                    // After rollback the facade cache is cleared as well, so nothing cached during
                    // the failed Set outlives the rolled-back transaction.
                    PersistenceFacade.GetInstance.ClearCache();
                    throw expection;
                }
                finally
                {
                    if (cTransaction != null)
                    {
                        cTransaction.Dispose();
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Finds which kind of child a node has by reading the distinct node_key values of its
        /// children. Outside SQLite only rows with active=true are counted. Only the first returned
        /// key is used, so no children, or a first key that is neither TreeNode nor Category, gives
        /// None.
        /// </summary>
        private NodeBusinessLogic.ChildNodeTypes GetChildNodeType(int NodeID)
        {
            IDataReader drTreeNode = null;
            NodeBusinessLogic.ChildNodeTypes ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
            NodeBusinessLogic.TreeNodeTypes ParentType = NodeBusinessLogic.TreeNodeTypes.None;
            try
            {
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    _sSQL = string.Format("Select distinct node_key from tbl_mast_nodes where node_parentid={0};", NodeID.ToString());
                }
                else
                {
                    _sSQL = string.Format("Select distinct node_key from tbl_mast_nodes where active=true and node_parentid={0};", NodeID.ToString());
                }
                drTreeNode = ExecuteReader(_sSQL);
                if (drTreeNode.Read())
                {
                    // The integer is cast straight to the enum, and any value is accepted. The two
                    // checks below then map only TreeNode and Category keys onto a child type.
                    ParentType = (NodeBusinessLogic.TreeNodeTypes)Convert.ToInt32(drTreeNode["node_key"].ToString());
                }
                drTreeNode.Close();

                if (ParentType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                {
                    ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                }
                else if (ParentType == NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;
                }

                return ChildNodeType;
            }
            catch (Exception expection)
            {
                // Callers receive an GARRALIAException that carries only the message plus this class
                // and method name.
                throw new GARRALIAException(expection.Message, "NodeDataAccess", "GetChildNodeType(int NodeID)");
            }
            finally
            {
                if (drTreeNode != null)
                {
                    drTreeNode.Close();
                }
            }
        }

        /// <summary>
        /// Loads one node by id as a TreeNode and returns null when nothing is found. ChildNodeType
        /// comes from a second query through GetChildNodeType. Node icons and the navigation image
        /// are loaded only when their flags are set.
        /// </summary>
        public TreeNode GetTreeNode(int TreeNodeID, bool WithNodeIcons, bool WithNavigationImage, bool WithEvents)
        {
            IDataReader drTreeNode = null;
            TreeNode TreeNode = null;
            Event.EventBusinessLogic eventManager = new Event.EventBusinessLogic();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                try
                {
                    // The query selects by node_id alone, without node_key, so whichever node has
                    // this id is read into a TreeNode.
                    _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id={0};", TreeNodeID);
                    drTreeNode = ExecuteReader(_sSQL);
                    if (drTreeNode.Read())
                    {
                        TreeNode = new TreeNode();
                        TreeNode.NodeID = Convert.ToInt32(drTreeNode["node_id"].ToString());
                        TreeNode.NodeName = drTreeNode["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            TreeNode.NodeName170 = drTreeNode["node_name_170"].ToString();
                        }
                        TreeNode.ParentID = Convert.ToInt32(drTreeNode["node_parentid"].ToString());
                        TreeNode.NodeOrder = Convert.ToInt32(drTreeNode["node_order"].ToString());
                    }
                    drTreeNode.Close();

                    if (TreeNode != null)
                    {
                        // The reader is already closed here. GetChildNodeType then runs its own
                        // reader and rewrites _sSQL, so only one reader is open at a time.
                        TreeNode.ChildNodeType = GetChildNodeType(Convert.ToInt32(TreeNode.NodeID));
                        if (WithNodeIcons)
                        {
                            TreeNode.NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(TreeNodeID);
                        }
                        if (WithNavigationImage)
                        {
                            TreeNode.NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(TreeNodeID);
                        }
                    }
                    Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + "\n\rInfo - " + Convert.ToString(TreeNode), Log.Level.Verbose);
                    return TreeNode;
                }
                catch (Exception expection)
                {
                    // On the SQLite path every failure is wrapped in GARRALIAException with this
                    // overload's name. The facade branch below has no catch, so its exceptions
                    // pass through unchanged.
                    throw new GARRALIAException(expection.Message, "NodeDataAccess", "GetTreeNode(int TreeNodeID, bool WithNodeIcons, bool WithNavigationImage, bool WithEvents)");
                }
                finally
                {
                    if (drTreeNode != null)
                    {
                        drTreeNode.Close();
                    }
                }
            }
            else
            {
                List<object> results = PersistenceFacade.GetInstance.Get(
                    new TreeNode()
                    {
                        NodeID = TreeNodeID
                    }, TreeNode.className);

                // Exactly one facade result is required to build the node. Otherwise the method
                // logs and returns null.
                if (results.Count == 1)
                {
                    TreeNode = (TreeNode)results[0];
                    TreeNode.ChildNodeType = GetChildNodeType(Convert.ToInt32(TreeNode.NodeID));
                    if (WithNodeIcons)
                    {
                        TreeNode.NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(TreeNodeID);
                    }
                    if (WithNavigationImage)
                    {
                        TreeNode.NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(TreeNodeID);
                    }
                }

                Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + "\n\rInfo - " + Convert.ToString(TreeNode), Log.Level.Verbose);
                return TreeNode;
            }
        }

        /// <summary>
        /// Full load, with icons and navigation image. Any failure surfaces as GARRALIAException.
        /// </summary>
        public TreeNode GetTreeNode(int TreeNodeID)
        {
            try
            {
                // A failure already wrapped inside the four-argument overload is wrapped again
                // here. It keeps the same message but names this overload instead.
                return GetTreeNode(TreeNodeID, true, true, true);
            }
            catch (Exception expection)
            {
                throw new GARRALIAException(expection.Message, "NodeDataAccess", "GetTreeNode(int TreeNodeID)");
            }
        }

        /// <summary>
        /// Loads many tree nodes at once and always attaches node icons and the navigation image,
        /// which takes two image queries per node. SQLite restricts rows to the TreeNode key and
        /// orders by node_id, while the facade path orders by node_order. ChildNodeType is not
        /// filled in here.
        /// </summary>
        public List<TreeNode> GetTreeNodes(string[] NodeIDs)
        {
            IDataReader drTreeNode = null;
            List<TreeNode> lstTreeNodes = new List<TreeNode>();
            Event.EventBusinessLogic eventManager = new Event.EventBusinessLogic();
            DateTime start = DateTime.Now;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Ids are parsed to integers and joined as in GetDatabases(string[]). A
                // non-numeric id throws FormatException before the query runs.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_key={0} and node_id in ({1}) order by node_id;",
                    NodeBusinessLogic.TreeNodeTypes.TreeNode.GetHashCode(), string.Join(",", Array.ConvertAll(NodeIDs, id => Convert.ToInt32(id).ToString())));
                try
                {
                    drTreeNode = ExecuteReader(_sSQL);
                    while (drTreeNode.Read())
                    {
                        TreeNode TreeNode = new TreeNode();
                        TreeNode.NodeID = Convert.ToInt32(drTreeNode["node_id"].ToString());
                        TreeNode.NodeName = drTreeNode["node_name"].ToString();
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            TreeNode.NodeName170 = drTreeNode["node_name_170"].ToString();
                        }
                        TreeNode.ParentID = Convert.ToInt32(drTreeNode["node_parentid"].ToString());
                        TreeNode.NodeOrder = Convert.ToInt32(drTreeNode["node_order"].ToString());
                        lstTreeNodes.Add(TreeNode);
                    }
                    drTreeNode.Close();

                    for (int i = 0; i < lstTreeNodes.Count; i++)
                    {
                        lstTreeNodes[i].NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(lstTreeNodes[i].NodeID));
                        lstTreeNodes[i].NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(lstTreeNodes[i].NodeID));
                    }
                    return lstTreeNodes;
                }
                catch (Exception expection)
                {
                    throw expection;
                }
                finally
                {
                    if (drTreeNode != null)
                    {
                        drTreeNode.Close();
                    }
                }
            }
            else
            {
                try
                {
                    List<object> Nodes = PersistenceFacade.GetInstance.Get(new TreeNode(),
                        new NodeIDListFilter(NodeIDs),
                        new OrderFilter(OrderBy.node_order),
                        TreeNode.className);

                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        ((TreeNode)Nodes[i]).NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((TreeNode)Nodes[i]).NodeID));
                        ((TreeNode)Nodes[i]).NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(((TreeNode)Nodes[i]).NodeID));
                        lstTreeNodes.Add((TreeNode)Nodes[i]);
                    }

                    // The duration is logged only on the facade path. TimeSpan.Milliseconds is the
                    // millisecond part, from 0 to 999, so a run of 1.25 seconds logs 250.
                    DateTime finish = DateTime.Now;
                    Log.Instance.LogMsg("GetTreeNodes - duration : " + (finish - start).Milliseconds.ToString(), Log.Level.Verbose);

                    return lstTreeNodes;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Returns the tree rooted at any node id from GetTreeStructure without narrowing its type.
        /// Callers get a NodeBase whether the root is a database, tree node or category.
        /// </summary>
        public NodeBase GetEntireNode(int NodeID)
        {
            return GetTreeStructure(NodeID);
        }

        /// <summary>
        /// Returns true when SaveCategoryNode yields an id and false when it yields null, mirroring
        /// SaveTreeNode for categories.
        /// </summary>
        public bool SaveCategory(MeasurementNode CurrentCategory)
        {
            if (SaveCategoryNode(CurrentCategory) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves the category and re-reads it through GetCategory using the returned id. The result
        /// reflects the stored state and is null when the save yields no id.
        /// </summary>
        public MeasurementNode SaveAndGetCategory(MeasurementNode CurrentCategory)
        {
            MeasurementNode savedTreeNode = null;
            int? savedNodeID = SaveCategoryNode(CurrentCategory);
            if (savedNodeID != null)
            {
                savedTreeNode = GetCategory(Convert.ToInt32(savedNodeID));
            }
            return savedTreeNode;
        }

        #endregion
    }
}
