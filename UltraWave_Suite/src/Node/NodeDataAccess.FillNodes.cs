/*
 * Builds an in-memory node hierarchy by walking down from a database or tree node. Each recursive
 * Fill method replaces a node's ChildNodes with the tree nodes found under it. Where a tree node
 * has none, the walker either loads its categories as its children or appends them to a flat list.
 * Each walker's switch handles only the Database and TreeNode types, so any other type ends the
 * recursion without doing anything. The FillNode, FillNodeFrom340 and list-driven FillNode walkers
 * also add to the shared NodeCounter, which nothing here resets. Each GetAll method runs one
 * recursive SQL query rooted at a node id, fetching node rows, image links, category details or
 * full paths for the whole subtree in a single round trip; their result types match the lists that
 * one FillNode overload takes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using UltraWave_Suite.Database;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemImage;
using System.Text;
using CategoryNode = UltraWave_Suite.Node.MeasurementNode;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : UltraWave_Suite.Database.DataAccess
    {
        /// <summary>
        /// Walks down from ParentNode and appends to CategoryList the subcategories of every leaf
        /// tree node, meaning one with no child tree nodes, so the list stays flat however deep the
        /// hierarchy is. Along the way it overwrites ChildNodes of each visited node with freshly
        /// loaded tree nodes, but the categories it finds are not attached to the tree.
        /// WithAlarmLevel picks which GetTreeNodes overload loads the children and is also passed
        /// to GetSubCategories at the leaves.
        /// </summary>
        private void FillCategories(NodeBase ParentNode, List<MeasurementNode> CategoryList, bool WithAlarmLevel)
        {
         
            try
            {
                // Only the Database and TreeNode types are handled; any other type falls through
                // the switch and adds nothing. The cast below must match TreeNodeType: if a node
                // reports Database but is not a DatabaseNode, the as-cast yields null and the next
                // line throws NullReferenceException.
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode _databaseNode = (ParentNode as DatabaseNode);
                        // Without alarm levels, children load through the three-argument overload
                        // that FillNode(ParentNode, WithIcons, WithEvents, WithAlarmLevel) calls
                        // with its icon and event flags, here both false.
                        if (WithAlarmLevel) _databaseNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_databaseNode.NodeID));
                        else _databaseNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_databaseNode.NodeID), false, false);
                        // A database node never contributes categories of its own; they come only
                        // from tree nodes beneath it, so a database with no tree nodes leaves
                        // CategoryList unchanged.
                        for (int i = 0; i < _databaseNode.ChildNodes.Count; i++)
                            FillCategories(_databaseNode.ChildNodes[i], CategoryList, WithAlarmLevel);
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode _treeNode = (ParentNode as TreeNode);
                        if (WithAlarmLevel) _treeNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_treeNode.NodeID));
                        else _treeNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_treeNode.NodeID), false, false);
                        // A tree node with children is a branch and only recurses; the category
                        // lookup runs only at leaves. Example: root A has children B and C, and C
                        // has child D; the subcategories of B and then D are added, and none for A
                        // or C.
                        if (_treeNode.ChildNodes.Count > 0)
                            for (int i = 0; i < _treeNode.ChildNodes.Count; i++)
                                FillCategories(_treeNode.ChildNodes[i], CategoryList, WithAlarmLevel);
                        else
                            CategoryList.AddRange(GetSubCategories(Convert.ToInt32(_treeNode.NodeID),WithAlarmLevel));
                        break;
                }
            }
            catch (Exception exc) 
            {
                // Any database or cast error reaches the caller as the same exception object;
                // nothing is rolled back, so CategoryList keeps whatever was appended before the
                // failure.
                throw exc;
            }
        }

        /// <summary>
        /// Same walk as the overload above, but children always load through the one-argument
        /// GetTreeNodes, and each leaf lookup is narrowed by SoftIDs and WithAlarms, both handed
        /// unchanged to GetSubCategories. The same SoftIDs list travels through every level of the
        /// recursion, so one filter applies to every leaf.
        /// </summary>
        private void FillCategories(NodeBase ParentNode, List<MeasurementNode> CategoryList, List<string> SoftIDs, bool WithAlarms)
        {
            
            try
            {
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode _databaseNode = (ParentNode as DatabaseNode);
                        // No flag switches between GetTreeNodes overloads here, unlike the
                        // WithAlarmLevel overload.
                        _databaseNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_databaseNode.NodeID));
                        for (int i = 0; i < _databaseNode.ChildNodes.Count; i++)
                            FillCategories(_databaseNode.ChildNodes[i], CategoryList, SoftIDs, WithAlarms);
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode _treeNode = (ParentNode as TreeNode);
                        _treeNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_treeNode.NodeID));
                        // The leaf test is zero child tree nodes; only then are this node's
                        // filtered subcategories appended.
                        if (_treeNode.ChildNodes.Count > 0)
                            for (int i = 0; i < _treeNode.ChildNodes.Count; i++)
                                FillCategories(_treeNode.ChildNodes[i], CategoryList, SoftIDs, WithAlarms);
                        else
                            CategoryList.AddRange(GetSubCategories(Convert.ToInt32(_treeNode.NodeID), SoftIDs, WithAlarms));
                        break;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Loads the whole subtree under ParentNode into ChildNodes and tags each tree node with
        /// the kind of children it holds. NodeCounter rises once for each child tree node, after
        /// that child's subtree is filled, and once for each category, so a walk adds the number of
        /// descendants, not counting ParentNode. Example: a database with tree nodes A and B, where
        /// A has 3 categories and B has child C with 2 categories, adds 3+1+2+1+1 = 8. The counter
        /// is never reset here, so repeated walks keep adding to it.
        /// </summary>
        private void FillNode(NodeBase ParentNode)
        {
            try
            {
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode _databaseNode = (ParentNode as DatabaseNode);
                        _databaseNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_databaseNode.NodeID));
                        // Database nodes get no ChildNodeType; only tree nodes are tagged below.
                        for (int i = 0; i < _databaseNode.ChildNodes.Count; i++)
                        {
                            FillNode(_databaseNode.ChildNodes[i]);
                            this.NodeCounter++;
                        }
                        break;

                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode _treeNode = (ParentNode as TreeNode);
                        _treeNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_treeNode.NodeID));
                        // A tree node with child tree nodes is tagged TreeNode and its categories
                        // are never loaded, so a node holds either tree nodes or categories, never
                        // both.
                        if (_treeNode.ChildNodes.Count > 0)
                        {
                            _treeNode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                            for (int i = 0; i < _treeNode.ChildNodes.Count; i++)
                            {
                                FillNode(_treeNode.ChildNodes[i]);
                                this.NodeCounter++;
                            }
                        }
                        else
                        {
                            // The empty tree-node list is replaced by the categories. If there are
                            // none, ChildNodes stays as that empty category list and ChildNodeType
                            // keeps whatever value it had before.
                            _treeNode.ChildNodes = GetCategories(Convert.ToInt32(_treeNode.NodeID));
                            if (_treeNode.ChildNodes.Count > 0)
                            {
                                _treeNode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;

                                // Each category adds one to NodeCounter; categories are not
                                // recursed into.
                                for (int i = 0; i < _treeNode.ChildNodes.Count; i++)
                                {
                                    CategoryNode _categoryNode = (_treeNode.ChildNodes[i] as CategoryNode);
                                    this.NodeCounter++;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Variant of FillNode that loads children through GetTreeNodes340 and never looks up
        /// categories, so recursion stops at tree nodes whose GetTreeNodes340 list is empty.
        /// NodeCounter rises once per tree node loaded, after that node's own subtree is filled.
        /// </summary>
        private void FillNodeFrom340(NodeBase ParentNode)
        {
            try
            {
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode _databaseNode = (ParentNode as DatabaseNode);
                        // The database node's own NodeID is not used; whatever GetTreeNodes340
                        // returns for a null id becomes its children, and each tree node below is
                        // then looked up by its own id.
                        _databaseNode.ChildNodes = GetTreeNodes340(null);
                        for (int i = 0; i < _databaseNode.ChildNodes.Count; i++)
                        {
                            FillNodeFrom340(_databaseNode.ChildNodes[i]);
                            this.NodeCounter++;
                        }
                        break;

                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode _treeNode = (ParentNode as TreeNode);
                        _treeNode.ChildNodes = GetTreeNodes340(Convert.ToInt32(_treeNode.NodeID));
                        // Leaf tree nodes keep the empty list and get no ChildNodeType; only nodes
                        // with children are tagged.
                        if (_treeNode.ChildNodes.Count > 0)
                        {
                            _treeNode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                            for (int i = 0; i < _treeNode.ChildNodes.Count; i++)
                            {
                                FillNodeFrom340(_treeNode.ChildNodes[i]);
                                this.NodeCounter++;

                                CategoryNode _categoryNode = (_treeNode.ChildNodes[i] as CategoryNode);
                            }
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Same walk, tagging and counting as FillNode(ParentNode), but every lookup also receives
        /// lists fetched beforehand. Their element types match what GetAllNodeRecords,
        /// GetAllNodeImages, GetAllNavImageRel and GetAllCategoryDetails return. The same four list
        /// references reach every level of the recursion, and this method itself never adds to or
        /// removes from them.
        /// </summary>
        private void FillNode(NodeBase ParentNode, List<NodeBase> AllNodeRecords, List<NodeImageRel> AllNodeImages, List<NodeImageRel> AllNavImageRel, List<CategoryDetail> AllCategoryDetails)
        {
            
            try
            {
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode _databaseNode = (ParentNode as DatabaseNode);
                        // The node-image and navigation-image lists go only to the tree-node
                        // lookup; the category details go only to the category lookup further
                        // down.
                        _databaseNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_databaseNode.NodeID), AllNodeRecords, AllNodeImages, AllNavImageRel);
                        for (int i = 0; i < _databaseNode.ChildNodes.Count; i++)
                        {
                            FillNode(_databaseNode.ChildNodes[i], AllNodeRecords, AllNodeImages, AllNavImageRel, AllCategoryDetails);
                            this.NodeCounter++;
                        }
                        break;

                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode _treeNode = (ParentNode as TreeNode);
                        _treeNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_treeNode.NodeID), AllNodeRecords, AllNodeImages, AllNavImageRel);
                        if (_treeNode.ChildNodes.Count > 0)
                        {
                            _treeNode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                            for (int i = 0; i < _treeNode.ChildNodes.Count; i++)
                            {
                                FillNode(_treeNode.ChildNodes[i], AllNodeRecords, AllNodeImages, AllNavImageRel, AllCategoryDetails);
                                this.NodeCounter++;
                            }     
                        }
                        else
                        {
                            // Categories for a leaf come from the node records and category
                            // details lists; no image lists are passed here.
                            _treeNode.ChildNodes = GetCategories(Convert.ToInt32(_treeNode.NodeID), AllNodeRecords, AllCategoryDetails);

                            if (_treeNode.ChildNodes.Count > 0)
                            {
                                _treeNode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;

                                for (int i = 0; i < _treeNode.ChildNodes.Count; i++)
                                {
                                    CategoryNode _categoryNode = (_treeNode.ChildNodes[i] as CategoryNode);
                                    // As in FillNode(ParentNode), each category adds one to
                                    // NodeCounter.
                                    this.NodeCounter++;
                                }
                            }  
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Returns one CategoryDetail for each tbl_mast_categorydetail row whose node_id lies in
        /// the subtree rooted at parentNodeId, including the root itself, and attaches the row's
        /// sensor looked up by soft_id. A node appears once for every detail row it has. The final
        /// SELECT has no ORDER BY, so the rows come back in no set order.
        /// </summary>
        public List<CategoryDetail> GetAllCategoryDetails(int parentNodeId)
        {
            StringBuilder _sqlQuery = new StringBuilder();


            IDataReader _rdr = null;
            List<CategoryDetail> _lstCategoryDetail = new List<CategoryDetail>();
            // The sensor logic object is loaded once, before the query, and the same instance
            // resolves the sensor of every row below. A failure in that load happens outside the
            // try block.
            SensorBusinessLogic _sensorBll = new SensorBusinessLogic();
            _sensorBll.RetrieveAllSensors();

            try
            {

                // The recursive CTE starts from the node with the given id, whatever its active
                // flag, and each step adds the active children of the rows found so far. An
                // inactive node therefore cuts off its whole subtree, including any active nodes
                // under it. path_order pads ids to ten digits and orders to five: root id 42 with
                // order 3 gives 0000000042.00003, and its child with order 7 gives
                // 0000000042.00003.00007. Sorting this text lists parents before children and
                // siblings by order, for orders of up to five digits.
                _sqlQuery.Append(@"WITH RECURSIVE tree(node_id, node_name, node_name_170, node_parentid, node_key, node_order, uid, active, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS(
                        SELECT P.node_id, P.node_name, P.node_name_170, P.node_parentid, P.node_key, P.node_order, P.uid, P.active
                            , 1 path_level
                            , '' || P.node_name path_nodename
                            , ARRAY['' || P.node_name] path_nodenames
                            , ARRAY[P.node_id] path_nodeids
                            , lpad('' || P.node_id, 10, '0') || '.' || lpad('' || P.node_order, 5, '0') path_order
                            , P.node_id root_nodeid
                        FROM tbl_mast_nodes P
                        WHERE(p.node_id = " + parentNodeId.ToString() + @")
                      UNION ALL
                        SELECT C.node_id, C.node_name, C.node_name_170, C.node_parentid, C.node_key, C.node_order, C.uid, C.active
                            , T.path_level + 1 path_level
                            , T.path_nodename || '/' || C.node_name path_nodename
                            , array_append(T.path_nodenames, C.node_name::text) path_nodenames
                            , T.path_nodeids || C.node_id path_nodeids
                            , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order
                            , T.path_nodeids[1] root_nodeid
                        FROM tree T, tbl_mast_nodes C
                        WHERE T.node_id = C.node_parentid
                        AND C.active = true
                        AND true
                      )
                    SELECT E.det_id, E.node_id, E.cat_intervel, E.intervel_type, E.soft_id, E.emissivity, E.filter_mk1, E.mixer_mk1, E.filter_mk2, E.mixer_mk2, E.recordtime, E.samplerate, E.sensivity, E.volume
                    FROM tree T JOIN tbl_mast_categorydetail E on T.node_id = E.node_id;");

                IDbCommand _command = _Database.GetCommand();
                _command.CommandText = _sqlQuery.ToString();
                _command.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                _rdr = _command.ExecuteReader();
                while (_rdr.Read())
                {
                    CategoryDetail _categoryDetail = new CategoryDetail();

                    // Columns are read through ToString, so a NULL (DBNull) becomes an empty
                    // string. node_id and det_id have no such check, and an empty value there
                    // makes Convert.ToInt32 throw FormatException.
                    _categoryDetail.CategoryID = Convert.ToInt32(_rdr["node_id"].ToString());
                    _categoryDetail.DetailID = Convert.ToInt32(_rdr["det_id"].ToString());
                    // The interval type is read only when the interval is present, so a row with
                    // intervel_type but no cat_intervel leaves both properties at their defaults.
                    if (_rdr["cat_intervel"].ToString() != string.Empty)
                    {
                        _categoryDetail.CategoryIntervel = Convert.ToInt32(_rdr["cat_intervel"].ToString());
                        _categoryDetail.IntervelType = (NodeBusinessLogic.CategoryIntervels)(Convert.ToInt32(_rdr["intervel_type"].ToString()));
                    }
                    string _sensorID = _rdr["soft_id"].ToString();
                    // A missing soft_id is only logged. The row is still added, and RetrieveSensor
                    // below is asked for an empty id.
                    if (_rdr["soft_id"].ToString() == String.Empty)
                    {
                        Log.Instance.LogMsg("List<CategoryDetail> GetAllCategoryDetails(int parentNodeId) exception: No soft_id for node " + _categoryDetail.CategoryID.ToString(), Log.Level.Error); 
                    }
                    // Each optional column left NULL keeps the property's default. A non-empty
                    // value that is not a number throws FormatException and aborts the whole read.
                    if (_rdr["emissivity"].ToString() != string.Empty)
                        _categoryDetail.Emissivity = Convert.ToDouble(_rdr["emissivity"].ToString());
                    if (_rdr["filter_mk1"].ToString() != string.Empty)
                        _categoryDetail.Filter_mk1 = Convert.ToInt32(_rdr["filter_mk1"].ToString());
                    if (_rdr["mixer_mk1"].ToString() != string.Empty)
                        _categoryDetail.Mixer_mk1 = Convert.ToInt32(_rdr["mixer_mk1"].ToString());
                    if (_rdr["filter_mk2"].ToString() != string.Empty)
                        _categoryDetail.Filter_mk2 = Convert.ToInt32(_rdr["filter_mk2"].ToString());
                    if (_rdr["mixer_mk2"].ToString() != string.Empty)
                        _categoryDetail.Mixer_mk2 = Convert.ToInt32(_rdr["mixer_mk2"].ToString());
                    if (_rdr["recordtime"].ToString() != string.Empty)
                        _categoryDetail.Recordtime = Convert.ToInt32(_rdr["recordtime"].ToString());
                    if (_rdr["samplerate"].ToString() != string.Empty)
                        _categoryDetail.Samplerate = Convert.ToInt32(_rdr["samplerate"].ToString());
                    if (_rdr["sensivity"].ToString() != string.Empty)
                        _categoryDetail.Sensivity = Convert.ToInt32(_rdr["sensivity"].ToString());
                    if (_rdr["volume"].ToString() != string.Empty)
                        _categoryDetail.Volume = Convert.ToInt32(_rdr["volume"].ToString());

                    _categoryDetail.CategorySensor = _sensorBll.RetrieveSensor(_sensorID);

                    _lstCategoryDetail.Add(_categoryDetail);
                }
                // The reader is closed here on success and again in finally, which also closes it
                // when a conversion fails partway through the read.
                _rdr.Close();


                return _lstCategoryDetail;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                if (_rdr != null) { _rdr.Close(); }
            }
        }

        /// <summary>
        /// Adds to the caller's dictionary, for each subtree row whose node_key is 2, the node id
        /// mapped to the slash-joined names from the starting node down. Example: starting node
        /// "Plant" with active child "Line1" holding a key-2 node "Pump" adds that node's id with
        /// "Plant/Line1/Pump". The path begins at parentNodeId's node, not above it. Nothing is
        /// returned or cleared.
        /// </summary>
        public void GetAllCategoryDetailsFullPath(int parentNodeId, Dictionary<int, string> fullPathDictionary)
        {
            StringBuilder _sqlQuery = new StringBuilder();

            IDataReader _rdr = null;
            try
            {

                _sqlQuery.Append(@"WITH RECURSIVE tree(node_id, node_name, node_name_170, node_parentid, node_key, node_order, uid, active, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS(
                        SELECT P.node_id, P.node_name, P.node_name_170, P.node_parentid, P.node_key, P.node_order, P.uid, P.active
                            , 1 path_level
                            , '' || P.node_name path_nodename
                            , ARRAY['' || P.node_name] path_nodenames
                            , ARRAY[P.node_id] path_nodeids
                            , lpad('' || P.node_id, 10, '0') || '.' || lpad('' || P.node_order, 5, '0') path_order
                            , P.node_id root_nodeid
                        FROM tbl_mast_nodes P
                        WHERE(p.node_id = "+ parentNodeId.ToString() + @")
                      UNION ALL
                        SELECT C.node_id, C.node_name, C.node_name_170, C.node_parentid, C.node_key, C.node_order, C.uid, C.active
                            , T.path_level + 1 path_level
                            , T.path_nodename || '/' || C.node_name path_nodename
                            , array_append(T.path_nodenames, C.node_name::text) path_nodenames
                            , T.path_nodeids || C.node_id path_nodeids
                            , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order
                            , T.path_nodeids[1] root_nodeid
                        FROM tree T, tbl_mast_nodes C
                        WHERE T.node_id = C.node_parentid
                        AND C.active = true
                        AND true
                      )
                    SELECT T.node_id, T.path_nodename
                    FROM tree T
                    WHERE T.node_key = 2;");

                IDbCommand _command = _Database.GetCommand();
                _command.CommandText = _sqlQuery.ToString();
                _command.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                _rdr = _command.ExecuteReader();
                while (_rdr.Read())
                {
                    
                    int node_id = Convert.ToInt32(_rdr["node_id"].ToString());
                    string path_nodename = _rdr["path_nodename"].ToString();


                    // Dictionary.Add throws ArgumentException if the id is already present, for
                    // example when one dictionary is passed twice for overlapping subtrees.
                    // Entries added before that point remain, and finally still closes the reader.
                    fullPathDictionary.Add(node_id, path_nodename);

                }
                _rdr.Close();

            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                if (_rdr != null) { _rdr.Close(); }
            }



        }
        /// <summary>
        /// Returns the image links of every node in the subtree whose image in tbl_mast_sysimages
        /// has img_type 0 or 2, in tree order (path_order) and then by link id within a node. Links
        /// whose img_id has no tbl_mast_sysimages row are dropped by the join. After reading, it
        /// requests the distinct linked images from ImageDataAccess.
        /// </summary>
        private List<NodeImageRel> GetAllNodeImages(int parentNodeId)
        {
                     
            StringBuilder _sqlQuery = new StringBuilder();


            IDataReader _rdr = null;
            List<NodeImageRel> _lstNodeImageRel = new List<NodeImageRel>();

            try
            {

                _sqlQuery.Append(@"WITH RECURSIVE tree(node_id, node_name, node_name_170, node_parentid, node_key, node_order, uid, active, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS(
                        SELECT P.node_id, P.node_name, P.node_name_170, P.node_parentid, P.node_key, P.node_order, P.uid, P.active
                            , 1 path_level
                            , '' || P.node_name path_nodename
                            , ARRAY['' || P.node_name] path_nodenames
                            , ARRAY[P.node_id] path_nodeids
                            , lpad('' || P.node_id, 10, '0') || '.' || lpad('' || P.node_order, 5, '0') path_order
                            , P.node_id root_nodeid
                        FROM tbl_mast_nodes P
                        WHERE(p.node_id = " + parentNodeId.ToString() + @")
                      UNION ALL
                        SELECT C.node_id, C.node_name, C.node_name_170, C.node_parentid, C.node_key, C.node_order, C.uid, C.active
                            , T.path_level + 1 path_level
                            , T.path_nodename || '/' || C.node_name path_nodename
                            , array_append(T.path_nodenames, C.node_name::text) path_nodenames
                            , T.path_nodeids || C.node_id path_nodeids
                            , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order
                            , T.path_nodeids[1] root_nodeid
                        FROM tree T, tbl_mast_nodes C
                        WHERE T.node_id = C.node_parentid
                        AND C.active = true
                        AND true
                      )
                    SELECT T.node_id, I.ni_id, I.img_id
                    FROM tree T JOIN tbl_mast_nodeimages I on T.node_id = I.node_id,
                         tbl_mast_sysimages S
                    WHERE I.img_id = S.img_id AND
                          (S.img_type = 0 OR S.img_type = 2)
                    ORDER BY path_order, t.node_id, I.ni_id;");

                IDbCommand _command = _Database.GetCommand();
                _command.CommandText = _sqlQuery.ToString();
                _command.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                _rdr = _command.ExecuteReader();
                while (_rdr.Read())
                {
                    // The constructor takes link id, node id and image id in that order; all three
                    // columns must hold integers, since an empty value throws FormatException.
                    NodeImageRel _nodeImageRel = new NodeImageRel(Convert.ToInt32(_rdr["ni_id"].ToString()), Convert.ToInt32(_rdr["node_id"].ToString()), Convert.ToInt32(_rdr["img_id"].ToString()));

                    _lstNodeImageRel.Add(_nodeImageRel);
                }
                _rdr.Close();


                // Distinct keeps each image id once: links to images 5, 5 and 9 give the list "5",
                // "9".
                List<string> idList = new List<string>();
                idList.AddRange(_lstNodeImageRel.Select(nodeImages => nodeImages.ImageID.ToString()).Distinct());
                // Both the node-image and default-image types are requested for those ids.
                List<ImageBusinessLogic.ImageTypes> imageTypes = new List<ImageBusinessLogic.ImageTypes>();
                imageTypes.Add(ImageBusinessLogic.ImageTypes.NodeImage);
                imageTypes.Add(ImageBusinessLogic.ImageTypes.DefaultImages);
                ImageDataAccess _imageDal = new ImageDataAccess();
                _imageDal.GetImagesList(imageTypes, idList);


                return _lstNodeImageRel;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                if (_rdr != null) { _rdr.Close(); }
            }
        }


        /// <summary>
        /// Same as GetAllNodeImages, but keeps only images of img_type 1 and makes no image request
        /// afterwards. The ORDER BY stops at node_id, so several links on one node come back in
        /// whatever order the database yields.
        /// </summary>
        private List<NodeImageRel> GetAllNavImageRel(int parentNodeId)
        {
            StringBuilder _sqlQuery = new StringBuilder();


            IDataReader _rdr = null;
            List<NodeImageRel> _lstNodeImageRel = new List<NodeImageRel>();

            try
            {


                _sqlQuery.Append(@"WITH RECURSIVE tree(node_id, node_name, node_name_170, node_parentid, node_key, node_order, uid, active, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS(
                        SELECT P.node_id, P.node_name, P.node_name_170, P.node_parentid, P.node_key, P.node_order, P.uid, P.active
                            , 1 path_level
                            , '' || P.node_name path_nodename
                            , ARRAY['' || P.node_name] path_nodenames
                            , ARRAY[P.node_id] path_nodeids
                            , lpad('' || P.node_id, 10, '0') || '.' || lpad('' || P.node_order, 5, '0') path_order
                            , P.node_id root_nodeid
                        FROM tbl_mast_nodes P
                        WHERE(p.node_id = " + parentNodeId.ToString() + @")
                      UNION ALL
                        SELECT C.node_id, C.node_name, C.node_name_170, C.node_parentid, C.node_key, C.node_order, C.uid, C.active
                            , T.path_level + 1 path_level
                            , T.path_nodename || '/' || C.node_name path_nodename
                            , array_append(T.path_nodenames, C.node_name::text) path_nodenames
                            , T.path_nodeids || C.node_id path_nodeids
                            , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order
                            , T.path_nodeids[1] root_nodeid
                        FROM tree T, tbl_mast_nodes C
                        WHERE T.node_id = C.node_parentid
                        AND C.active = true
                        AND true
                      )
                    SELECT T.node_id, I.ni_id, I.img_id
                    FROM tree T JOIN tbl_mast_nodeimages I on T.node_id = I.node_id,
                         tbl_mast_sysimages S
                    WHERE I.img_id = S.img_id AND
                          S.img_type = 1
                    ORDER BY path_order, t.node_id;");

                IDbCommand _command = _Database.GetCommand();
                _command.CommandText = _sqlQuery.ToString();
                _command.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                _rdr = _command.ExecuteReader();
                while (_rdr.Read())
                {
                    NodeImageRel _nodeImageRel = new NodeImageRel(Convert.ToInt32(_rdr["ni_id"].ToString()), Convert.ToInt32(_rdr["node_id"].ToString()), Convert.ToInt32(_rdr["img_id"].ToString()));

                    _lstNodeImageRel.Add(_nodeImageRel);
                }
                _rdr.Close();


                return _lstNodeImageRel;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                if (_rdr != null) { _rdr.Close(); }
            }
        }

        /// <summary>
        /// Returns the starting node and every active node under it as NodeBase objects, parents
        /// before children as path_order sorts them. TreeNodeType is set from node_key, but each
        /// object is created as a plain NodeBase whatever that key says.
        /// </summary>
        private List<NodeBase> GetAllNodeRecords(int parentNodeId)
        {
            StringBuilder _sqlQuery = new StringBuilder();


            IDataReader _rdr = null;
            List<NodeBase> _lstNode = new List<NodeBase>();

            try
            {


                _sqlQuery.Append(@"WITH RECURSIVE tree(node_id, node_name, node_name_170, node_parentid, node_key, node_order, uid, active, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS(
                        SELECT P.node_id, P.node_name, P.node_name_170, P.node_parentid, P.node_key, P.node_order, P.uid, P.active
                            , 1 path_level
                            , '' || P.node_name path_nodename
                            , ARRAY['' || P.node_name] path_nodenames
                            , ARRAY[P.node_id] path_nodeids
                            , lpad('' || P.node_id, 10, '0') || '.' || lpad('' || P.node_order, 5, '0') path_order
                            , P.node_id root_nodeid
                        FROM tbl_mast_nodes P
                        WHERE(p.node_id = " + parentNodeId.ToString() + @")
                      UNION ALL
                        SELECT C.node_id, C.node_name, C.node_name_170, C.node_parentid, C.node_key, C.node_order, C.uid, C.active
                            , T.path_level + 1 path_level
                            , T.path_nodename || '/' || C.node_name path_nodename
                            , array_append(T.path_nodenames, C.node_name::text) path_nodenames
                            , T.path_nodeids || C.node_id path_nodeids
                            , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order
                            , T.path_nodeids[1] root_nodeid
                        FROM tree T, tbl_mast_nodes C
                        WHERE T.node_id = C.node_parentid
                        AND C.active = true
                        AND true
                      )
                    SELECT *
                    FROM tree
                    ORDER BY path_order;");

                IDbCommand _command = _Database.GetCommand();
                _command.CommandText = _sqlQuery.ToString();
                _command.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                _rdr = _command.ExecuteReader();
                while (_rdr.Read())
                {
                    NodeBase _node = new NodeBase();

                    _node.NodeID = Convert.ToInt32(_rdr["node_id"].ToString());
                    _node.NodeName = _rdr["node_name"].ToString();
                    _node.NodeName170 = _rdr["node_name_170"].ToString();
                    // node_parentid, node_order and uid are converted without an empty check, so a
                    // NULL in any of them throws FormatException.
                    _node.ParentID = Convert.ToInt32(_rdr["node_parentid"].ToString());
                    _node.NodeOrder = Convert.ToInt32(_rdr["node_order"].ToString());
                    _node.m_guid = new Guid(_rdr["uid"].ToString());
                    // active is converted to an integer first: zero maps to false and any other
                    // value to true.
                    _node.m_isActive = Convert.ToBoolean(Convert.ToInt32(_rdr["active"]));                    
                    _node.TreeNodeType = (NodeBusinessLogic.TreeNodeTypes)(Convert.ToInt32(_rdr["node_key"].ToString()));

                    _lstNode.Add(_node);
                }
                _rdr.Close();


                return _lstNode;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                if (_rdr != null) { _rdr.Close(); }
            }
        }


        /// <summary>
        /// Builds the subtree like FillNode(ParentNode), but passes the icon and event flags to
        /// every tree-node lookup and the alarm flag to the category lookup at leaves. It does not
        /// touch NodeCounter. Nodes with child tree nodes are tagged TreeNode, leaves with
        /// categories are tagged Category, and leaves with neither keep their previous
        /// ChildNodeType.
        /// </summary>
        private void FillNode(NodeBase ParentNode, bool WithIcons, bool WithEvents, bool WithAlarmLevel)
        {
            try
            {
                switch (ParentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode _databaseNode = (ParentNode as DatabaseNode);
                        _databaseNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_databaseNode.NodeID), WithIcons, WithEvents);
                        for (int i = 0; i < _databaseNode.ChildNodes.Count; i++)
                            FillNode(_databaseNode.ChildNodes[i], WithIcons, WithEvents, WithAlarmLevel);
                        break;

                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode _treeNode = (ParentNode as TreeNode);
                        _treeNode.ChildNodes = GetTreeNodes(Convert.ToInt32(_treeNode.NodeID), WithIcons, WithEvents);
                        if (_treeNode.ChildNodes.Count > 0)
                        {
                            _treeNode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                            for (int i = 0; i < _treeNode.ChildNodes.Count; i++)
                                FillNode(_treeNode.ChildNodes[i], WithIcons, WithEvents, WithAlarmLevel);
                        }
                        else
                        {
                            // Categories for a leaf load with WithAlarmLevel. The loop below only
                            // casts them, so nothing more is done per category.
                            _treeNode.ChildNodes = GetCategories(Convert.ToInt32(_treeNode.NodeID), WithAlarmLevel);
                            if (_treeNode.ChildNodes.Count > 0)
                            {
                                _treeNode.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;

                                for (int i = 0; i < _treeNode.ChildNodes.Count; i++)
                                {
                                    CategoryNode _categoryNode = (_treeNode.ChildNodes[i] as CategoryNode);
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

    }
}
