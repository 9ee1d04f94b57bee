using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// This class inherites from DataAccess base class and use all the database connections in there
    /// </summary>
    public partial class NodeDataAccess : Database.DataAccess
    {
        #region Tree Operations
        /// <summary>
        /// Returns the tree-node children of Parent_ID with their icons, ordered by node_order. On
        /// SQLite it queries the database and ignores all three lists. On server databases it
        /// filters AllNodeRecords instead of querying, so that list must already hold every child
        /// of Parent_ID, and the two image lists must hold their image relations.
        /// </summary>
        private List<NodeBase> GetTreeNodes(int Parent_ID, List<NodeBase> AllNodeRecords, List<SystemImage.NodeImageRel> AllNodeImages, List<SystemImage.NodeImageRel> AllNavImageRel)
        {
            //---------------------------------------
            IDataReader dr = null;//Datareader is a connection oriented data holder. so must be carefull at this
            List<NodeBase> lstNodes = new List<NodeBase>();

            //Create object instances that are necessary during the process
            Event.EventBusinessLogic BLEvents = new Event.EventBusinessLogic();
            //---------------------------------------

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                //the reason is we get a general data table from the sqlite driver, rather than a mysql or a postgre sql driver
                //so must have to capture it by using sqlite based objects
                //we can capture them directly using Treenode object, but this is not similar to other ones

                //Lets have a TreeNode list to store all the nodes retrieved
                List<TreeNode> lstTemp = new List<TreeNode>();

                /*
                 * Tasks in this part
                 * 1. build a tree by using node_id and child node parent id
                 * 2. Set order numbers to ensure all nodes are in sorted accordng to the organization of the database design
                 * 3. Get node icons and set into the Node properties
                */

                //1. select all node ids and parent id to build the tree
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;", Parent_ID, NodeBusinessLogic.TreeNodeTypes.TreeNode.GetHashCode());
                // The query above compares node_key with the integer value of the enum, obtained
                // through GetHashCode, so only rows of that node type are returned.
                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        //Assign data from database as TreeNodeBase object
                        var tmpNode = new TreeNode();
                        // Columns are read through ToString and Convert.ToInt32. A NULL in
                        // node_id, node_parentid or node_order therefore reads as an empty string
                        // and throws FormatException.
                        tmpNode.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        tmpNode.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != Database.DAShared.DbTypes.SQLite)
                        {
                            tmpNode.NodeName170 = dr["node_name_170"].ToString();
                        }

                        tmpNode.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        tmpNode.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());

                        lstTemp.Add(tmpNode);
                    }

                    //Close the Datareader, Because of that connection is valid until the connection is being closed
                    //By closing the Data reader now, we can make a new connection with the data base. 
                    //Otherwaise we have to use two sqllite connection. but this arises two connections with the database
                    //this iabsolutely there could be in multi threading environments to grab.                   
                    dr.Close();

                    //2. now get node icons and set them to the correct objects according to NodeID
                    for(int i = 0; i < lstTemp.Count; i ++)
                    {
                        //add parnt node icons
                        lstTemp[i].NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(lstTemp[i].NodeID));
                        // On SQLite each node costs two further image lookups, made only after the
                        // reader above is closed.
                        lstTemp[i].NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(lstTemp[i].NodeID));              
                        lstNodes.Add(lstTemp[i]);                        
                    }

                    return lstNodes;
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
                finally
                {
                    //close the data reader finally, in case of we have not closed it during the database reading
                    if (dr != null)
                    {
                        dr.Close();
                    }                  
                }
            }
            else
            {
                //for mysql and postgresql, just get the nodes from list.
                try
                {
                    //filter out the nodes that parent id and node type
                    List<NodeBase> lstTemp = (from n in AllNodeRecords
                                              where (n.ParentID == Parent_ID && (n.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode))
                                              orderby n.NodeOrder
                                              select n).ToList<NodeBase>();

                    TreeNode tmpNode = null;
                    foreach (NodeBase gvNode in lstTemp)
                    {
                        // A new TreeNode is built for each record, so the returned objects are not
                        // the instances held in AllNodeRecords. m_guid and m_isActive are carried
                        // over only on this path.
                        tmpNode = new TreeNode();


                        tmpNode.NodeID = gvNode.NodeID;
                        tmpNode.NodeName = gvNode.NodeName;
                        tmpNode.NodeName170 = gvNode.NodeName170;
                        tmpNode.ParentID = gvNode.ParentID;
                        tmpNode.NodeOrder = gvNode.NodeOrder;
                        tmpNode.m_guid = gvNode.m_guid;
                        tmpNode.m_isActive = gvNode.m_isActive;


                        //Again here we have moved all the data caputures in to the main data retrieval, to decrease the resource usages
                        tmpNode.NodeIcons = _ImageManager.GetNodeImageAttachWithNode(Convert.ToInt32(tmpNode.NodeID), AllNodeImages);
                        // Icons come from the preloaded relation lists, so a node missing from
                        // them gets whatever the image manager returns for no match.
                        tmpNode.NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(tmpNode.NodeID), AllNavImageRel);

                        lstNodes.Add(tmpNode);
                    }

                    return lstNodes;
                }

                catch (Exception ex)
                {
                    throw (ex);
                }                
            }           
        }

        /// <summary>
        ///  This function would be called during the loading of a leaf tree node
        /// </summary>
        /// <param name="Parent node id"></param>
        /// <returns></returns>
        private List<NodeBase> GetTreeNodes(int Parent_ID, bool WithIcons, bool WithEvents)
        {
            //---------------------------------------
            IDataReader dr = null;//Datareader is a connection oriented data holder. so must be carefull at this
            List<NodeBase> lstNodes = new List<NodeBase>();

            //Create object instances that are necessary during the process
            Event.EventBusinessLogic BLEvents = new Event.EventBusinessLogic();

            // The start time is taken before either branch, but the duration is logged only on the
            // server path.
            DateTime startTime = DateTime.Now;
            DateTime endTime;
            //---------------------------------------

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                //the reason is we get a general data table from the sqlite driver, rather than a mysql or a postgre sql driver
                //so must have to capture it by using sqlite based objects
                //we can capture them directly using Treenode object, but this is not similar to other ones

                //Lets have a TreeNode list to store all the nodes retrieved
                List<TreeNode> lstTemp = new List<TreeNode>();

                /*
                 * Tasks in this part
                 * 1. build a tree by using node_id and child node parent id
                 * 2. Set order numbers to ensure all nodes are in sorted accordng to the organization of the database design
                 * 3. Get node icons and set into the Node properties
                */

                //1. select all node ids and parent id to build the tree
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;", Parent_ID, NodeBusinessLogic.TreeNodeTypes.TreeNode.GetHashCode());
                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        //Assign data from database as TreeNodeBase object
                        var tmpNode = new TreeNode();
                        tmpNode.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        tmpNode.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != Database.DAShared.DbTypes.SQLite)
                        {
                            tmpNode.NodeName170 = dr["node_name_170"].ToString();
                        }

                        tmpNode.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        tmpNode.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());

                        lstTemp.Add(tmpNode);
                    }

                    //Close the Datareader, Because of that connection is valid until the connection is being closed
                    //By closing the Data reader now, we can make a new connection with the data base. 
                    //Otherwaise we have to use two sqllite connection. but this arises two connections with the database
                    //this iabsolutely there could be in multi threading environments to grab.                   
                    dr.Close();

                    //2. now get node icons and set them to the correct objects according to NodeID
                    for (int i = 0; i < lstTemp.Count; i++)
                    {
                        //check WithIcons : With_Icons is false while db loading
                        if (WithIcons)
                        {
                            //add parnt node icons
                            lstTemp[i].NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(lstTemp[i].NodeID));
                            lstTemp[i].NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(lstTemp[i].NodeID));
                        }

                        // Each node read is logged at Verbose level, so large trees produce one
                        // log line per node.
                        Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + " Info - " + lstTemp[i].ToString(), Log.Level.Verbose);
                        lstNodes.Add(lstTemp[i]);
                    }
                    
                    return lstNodes;
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
                finally
                {
                    //close the data reader finally, in case of we have not closed it during the database reading
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
            else
            {
                //for mysql and postgresql, get the nodes through the persistence layer.
                try
                {
                    // The TreeNode template carries only ParentID, so the request is for the
                    // children of Parent_ID ordered by node_order. Results come back as plain
                    // objects and are cast to TreeNode.
                    List<object> _lstTreeNodes = Persistency.DAL.PersistenceFacade.GetInstance.Get(new TreeNode() { ParentID = Parent_ID }, null, new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_order), TreeNode.className);

                    for (int i = 0; i < _lstTreeNodes.Count; i++)
                    {
                        //check WithIcons : With_Icons is false while db loading
                        if (WithIcons)
                        {
                            //add parnt node icons
                            ((TreeNode)_lstTreeNodes[i]).NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((TreeNode)_lstTreeNodes[i]).NodeID));
                            ((TreeNode)_lstTreeNodes[i]).NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(((TreeNode)_lstTreeNodes[i]).NodeID));
                        }

                        Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + " Info - " + ((TreeNode)_lstTreeNodes[i]).ToString(), Log.Level.Verbose);
                        lstNodes.Add((NodeBase)_lstTreeNodes[i]);
                    }

                    endTime = DateTime.Now;
                    Log.Instance.LogMsg("GetTreeNodes - duration : " + (endTime - startTime).Milliseconds.ToString(), Log.Level.Verbose);
                    return lstNodes;
                }

                catch (Exception ex)
                {
                    throw (ex);
                }
            }
        }

        /// <summary>
        /// Get measuremnt categories of a given node id (parent node id)
        /// This method can be used as loading when database was loaded and for adding categories
        /// </summary>
        /// <param name="Parent node id"></param>
        /// <returns></returns>
        private List<NodeBase> GetCategories(int Parent_ID)
        {
            //---------------------------------------
            IDataReader dr = null;//Datareader is a connection oriented data holder. so must be carefull at this
            List<NodeBase> lstNodes = new List<NodeBase>();
            //---------------------------------------

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                //the reason is we get a general data table from the sqlite driver, rather than a mysql or a postgre sql driver
                //so must have to capture it by using sqlite based objects
                //we can capture them directly using Treenode object, but this is not similar to other ones

                //Lets have a MeasurementNode list to store all the nodes retrieved
                List<MeasurementNode> lstTemp = new List<MeasurementNode>();

                //1. select all node ids and parent id to build the tree
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;", Parent_ID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
                // Each category found gets its own GetCategoryDetail call after the reader is
                // closed, so a parent with many categories costs one detail lookup per category.
                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        //Assign data from database as TreeNodeBase object
                        var tmpNode = new MeasurementNode();
                        tmpNode.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        tmpNode.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != Database.DAShared.DbTypes.SQLite)
                        {
                            tmpNode.NodeName170 = dr["node_name_170"].ToString();
                        }

                        tmpNode.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        tmpNode.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());

                        lstTemp.Add(tmpNode);
                    }

                    //Close the Datareader, Because of that connection is valid until the connection is being closed
                    //By closing the Data reader now, we can make a new connection with the data base. 
                    //Otherwaise we have to use two sqllite connection. but this arises two connections with the database
                    //this iabsolutely there could be in multi threading environments to grab.                   
                    dr.Close();

                    //2. now get category details and set them to the correct objects according to NodeID
                    for (int i = 0; i < lstTemp.Count; i++)
                    {
                        //add category details
                        lstTemp[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(lstTemp[i].NodeID));
                        lstNodes.Add(lstTemp[i]);
                    }

                    return lstNodes;
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
                finally
                {
                    //close the data reader finally, in case of we have not closed it during the database reading
                    if (dr != null)
                    {
                        dr.Close();
                    }                  
                }
            }
            else
            {
                //for mysql and postgresql, get the nodes through the persistence layer.
                try
                {
                    List<object> _lstMeasurementNodes = Persistency.DAL.PersistenceFacade.GetInstance.Get(new MeasurementNode() { ParentID = Parent_ID }, null, new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_order), MeasurementNode.className);

                    for (int i = 0; i < _lstMeasurementNodes.Count; i++)
                    {
                        //add category details
                        ((MeasurementNode)_lstMeasurementNodes[i]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)_lstMeasurementNodes[i]).NodeID));

                        lstNodes.Add((NodeBase)_lstMeasurementNodes[i]);
                    }

                    return lstNodes;
                }

                catch (Exception ex)
                {
                    throw (ex);
                }
            }            
        }

        /// <summary>
        /// Get measuremnt categories of a given node id (parent node id)
        /// This method can be used as loading when database was loaded and for adding categories
        /// </summary>
        /// <param name="Parent node id"></param>
        /// <returns></returns>
        private List<NodeBase> GetCategories(int Parent_ID, List<NodeBase> AllNodeRecords, List<CategoryDetail> AllCategoryDetails)
        {
            //---------------------------------------
            IDataReader dr = null;//Datareader is a connection oriented data holder. so must be carefull at this
            List<NodeBase> lstNodes = new List<NodeBase>();
            //---------------------------------------

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                //the reason is we get a general data table from the sqlite driver, rather than a mysql or a postgre sql driver
                //so must have to capture it by using sqlite based objects
                //we can capture them directly using Treenode object, but this is not similar to other ones

                //Lets have a MeasurementNode list to store all the nodes retrieved
                List<MeasurementNode> lstTemp = new List<MeasurementNode>();

                //1. select all node ids and parent id to build the tree
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;", Parent_ID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        //Assign data from database as TreeNodeBase object
                        var tmpNode = new MeasurementNode();
                        tmpNode.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        tmpNode.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != Database.DAShared.DbTypes.SQLite)
                        {
                            tmpNode.NodeName170 = dr["node_name_170"].ToString();
                        }

                        tmpNode.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        tmpNode.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());

                        lstTemp.Add(tmpNode);
                    }

                    //Close the Datareader, Because of that connection is valid until the connection is being closed
                    //By closing the Data reader now, we can make a new connection with the data base. 
                    //Otherwaise we have to use two sqllite connection. but this arises two connections with the database
                    //this iabsolutely there could be in multi threading environments to grab.                   
                    dr.Close();

                    //2. now get category details and set them to the correct objects according to NodeID
                    for (int i = 0; i < lstTemp.Count; i++)
                    {
                        //add category details
                        lstTemp[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(lstTemp[i].NodeID));
                        lstNodes.Add(lstTemp[i]);
                    }

                    return lstNodes;
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
                finally
                {
                    //close the data reader finally, in case of we have not closed it during the database reading
                    if (dr != null)
                    {
                        dr.Close();
                    }                  
                }
            }
            else
            {
                //for mysql and postgresql, just get the nodes from list.
                try
                {
                    //filter out the nodes that parent id and node type
                    List<NodeBase> lstTemp = (from n in AllNodeRecords
                                              where (n.ParentID == Parent_ID && (n.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category))
                                              orderby n.NodeOrder
                                              select n).ToList<NodeBase>();

                    // The server path copies each matching record into a new MeasurementNode. It
                    // takes the detail from AllCategoryDetails instead of a per-node lookup, so
                    // that list must already hold the details for these nodes.
                    MeasurementNode tmpNode = null;
                    foreach (NodeBase gvNode in lstTemp)
                    {
                        tmpNode = new MeasurementNode();


                        tmpNode.NodeID = gvNode.NodeID;
                        tmpNode.NodeName = gvNode.NodeName;
                        tmpNode.NodeName170 = gvNode.NodeName170;
                        tmpNode.ParentID = gvNode.ParentID;
                        tmpNode.NodeOrder = gvNode.NodeOrder;
                        tmpNode.m_guid = gvNode.m_guid;
                        tmpNode.m_isActive = gvNode.m_isActive;


                        //Again here we have moved all the data caputures in to the main data retrieval, to decrease the resource usages
                        tmpNode.CategoryDetail = GetCategoryDetail(Convert.ToInt32(tmpNode.NodeID), AllCategoryDetails);


                        lstNodes.Add(tmpNode);
                    }

                    return lstNodes;
                }

                catch (Exception ex)
                {
                    throw (ex);
                }
            }            
        }

        /// <summary>
        /// Get measuremnt categories of a given node id (parent node id)
        /// This method can be used as loading when database was loaded and for adding categories
        /// </summary>
        /// <param name="Parent node id"></param>
        /// <returns></returns>
        private List<NodeBase> GetCategories(int Parent_ID, bool WithAlarmLevel)
        {
            //---------------------------------------
            IDataReader dr = null;//Datareader is a connection oriented data holder. so must be carefull at this
            List<NodeBase> lstNodes = new List<NodeBase>();
            //---------------------------------------

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                //the reason is we get a general data table from the sqlite driver, rather than a mysql or a postgre sql driver
                //so must have to capture it by using sqlite based objects
                //we can capture them directly using Treenode object, but this is not similar to other ones

                //Lets have a MeasurementNode list to store all the nodes retrieved
                List<MeasurementNode> lstTemp = new List<MeasurementNode>();

                //1. select all node ids and parent id to build the tree
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;", Parent_ID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        //Assign data from database as TreeNodeBase object
                        var tmpNode = new MeasurementNode();
                        tmpNode.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        tmpNode.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != Database.DAShared.DbTypes.SQLite)
                        {
                            tmpNode.NodeName170 = dr["node_name_170"].ToString();
                        }

                        tmpNode.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        tmpNode.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());

                        lstTemp.Add(tmpNode);
                    }

                    //Close the Datareader, Because of that connection is valid until the connection is being closed
                    //By closing the Data reader now, we can make a new connection with the data base. 
                    //Otherwaise we have to use two sqllite connection. but this arises two connections with the database
                    //this iabsolutely there could be in multi threading environments to grab.                   
                    dr.Close();

                    //2. now get category details and set them to the correct objects according to NodeID
                    for (int i = 0; i < lstTemp.Count; i++)
                    {
                        //add category details
                        lstTemp[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(lstTemp[i].NodeID));
                        Log.Instance.LogMsg("measurement node read from DB E- " + _Database.DbType.ToString() + " Info - " + lstTemp[i].ToString(), Log.Level.Verbose);
                        lstNodes.Add(lstTemp[i]);
                    }

                    return lstNodes;
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
                finally
                {
                    //close the data reader finally, in case of we have not closed it during the database reading
                    if (dr != null)
                    {
                        dr.Close();
                    }                  
                }
            }
            else
            {
                //for mysql and postgresql, get the nodes through the persistence layer.
                try
                {
                    // The MeasurementNode template carries only ParentID. Results are cast to
                    // MeasurementNode, and each one is given its detail by a separate lookup.
                    List<object> _lstMeasurementNodes = Persistency.DAL.PersistenceFacade.GetInstance.Get(new MeasurementNode() { ParentID = Parent_ID }, null, new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_order), MeasurementNode.className);

                    for (int i = 0; i < _lstMeasurementNodes.Count; i++)
                    {
                        //add category details
                        ((MeasurementNode)_lstMeasurementNodes[i]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)_lstMeasurementNodes[i]).NodeID));

                        Log.Instance.LogMsg("measurement node read from DB F- " + _Database.DbType.ToString() + " Info - " + ((MeasurementNode)_lstMeasurementNodes[i]).ToString(), Log.Level.Verbose);
                        lstNodes.Add((NodeBase)_lstMeasurementNodes[i]);
                    }

                    return lstNodes;
                }

                catch (Exception ex)
                {
                    throw (ex);
                }
            }          
        }

        /// <summary>
        /// Get all details of the given categories, gets names, icon , parent etc.
        /// All the measurement and the triggering nodes are stored at one table.
        /// So using this method we can get properties of a given measurement node
        /// </summary>
        /// <param name="CategoryIDs"></param>
        /// <returns></returns>
        public List<MeasurementNode> GetCategories(string[] CategoryIDs)
        {
            //---------------------------------------
            IDataReader dr = null;//Datareader is a connection oriented data holder. so must be carefull at this
            List<MeasurementNode> lstNodes = new List<MeasurementNode>();
            //---------------------------------------

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                //the reason is we get a general data table from the sqlite driver, rather than a mysql or a postgre sql driver
                //so must have to capture it by using sqlite based objects
                //we can capture them directly using Treenode object, but this is not similar to other ones

                //Lets have a MeasurementNode list to store all the nodes retrieved
                List<MeasurementNode> lstTemp = new List<MeasurementNode>();

                //1. select all node ids and parent id to build the tree (only numeric ids are put into the query)
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id in ({0}) and node_key={1} order by node_id,node_order;", string.Join(",", CategoryIDs.Where(id => int.TryParse(id, out int iID))), NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
                // Non-numeric entries in CategoryIDs are dropped before they reach the SQL. If
                // none remain, the in clause gets an empty list.
                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        //Assign data from database as TreeNodeBase object
                        var tmpNode = new MeasurementNode();
                        tmpNode.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        tmpNode.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != Database.DAShared.DbTypes.SQLite)
                        {
                            tmpNode.NodeName170 = dr["node_name_170"].ToString();
                        }

                        tmpNode.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        tmpNode.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());

                        lstTemp.Add(tmpNode);
                    }

                    //Close the Datareader, Because of that connection is valid until the connection is being closed
                    //By closing the Data reader now, we can make a new connection with the data base. 
                    //Otherwaise we have to use two sqllite connection. but this arises two connections with the database
                    //this iabsolutely there could be in multi threading environments to grab.                   
                    dr.Close();

                    //2. now get category details and set them to the correct objects according to NodeID
                    for (int i = 0; i < lstTemp.Count; i++)
                    {
                        //add category details
                        lstTemp[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(lstTemp[i].NodeID));
                    }

                    // Rows are ordered by node_id and then node_order, so the result does not
                    // follow the order of CategoryIDs. IDs that are not categories, or that are
                    // not found, are simply absent. Duplicates in the input do not produce
                    // duplicate rows.
                    return lstTemp;

                }
                catch (Exception ex)
                {
                    throw (ex);
                }
                finally
                {
                    //close the data reader finally, in case of we have not closed it during the database reading
                    if (dr != null)
                    {
                        dr.Close();
                    }                  
                }
            }
            else
            {
                //for mysql and postgresql, get the nodes through the persistence layer.
                try
                {
                    // The server path passes CategoryIDs to NodeIDListFilter without the numeric
                    // filtering done on SQLite.
                    List<object> _lstMeasurementNodes = Persistency.DAL.PersistenceFacade.GetInstance.Get(new MeasurementNode(), new Persistency.Model.Filters.NodeIDListFilter(CategoryIDs), new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_id_and_node_order), MeasurementNode.className);

                    for (int i = 0; i < _lstMeasurementNodes.Count; i++)
                    {
                        //add category details
                        ((MeasurementNode)_lstMeasurementNodes[i]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)_lstMeasurementNodes[i]).NodeID));

                        lstNodes.Add(((MeasurementNode)_lstMeasurementNodes[i]));
                    }

                    return lstNodes;
                }

                catch (Exception ex)
                {
                    throw (ex);
                }
            }
           
        }

        /// <summary>
        /// Return default database id from the config settings
        /// </summary>
        /// <returns></returns>
        public int? GetDefaultDatabaseID()
        {
            int? iRetVal = null;
            string strDefaultDBID = string.Empty;
            SystemConfig.SysConfigBusinessLogic BLCon = new SystemConfig.SysConfigBusinessLogic();

            strDefaultDBID = BLCon.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseID);
            // An empty setting means no default database and yields null. A value that is not
            // numeric makes Convert.ToInt32 throw FormatException.
            if (strDefaultDBID != string.Empty)
            {
                iRetVal = Convert.ToInt32(strDefaultDBID);
            }

            return iRetVal;
        }

        /// <summary>
        /// set default database id in to the registry config.
        /// this id is loaded to the wave drp when the wave dp is logged in
        /// </summary>
        /// <param name="DatabaseID"></param>
        public bool SetDefaultDatabaseID(int DatabaseID)
        {
            //--------------------------------------------------
            bool blnRetVal = false;
            SystemConfig.SysConfigBusinessLogic BLCon = new SystemConfig.SysConfigBusinessLogic();
            //--------------------------------------------------
            SystemConfig.SysConfig Conf = new SystemConfig.SysConfig(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.Default_Settings,
                                                        SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseID,
                                                        Convert.ToString(DatabaseID));
            // ReloadDefaultSettings runs only after a successful update. A failed update returns
            // false and reloads nothing.
            if (BLCon.UpdateSystemSetting(Conf))
            {
                blnRetVal = true;
                BLCon.ReloadDefaultSettings();
            }

            return blnRetVal;
        }
        #endregion

        #region Cut and Copy Paste
        /// <summary>
        /// Paste the node according to the paste type
        /// </summary>
        /// <param name="SourceNodeID"></param>
        /// <param name="TargetNodeID"></param>
        /// <param name="CopyType">Cut or Copy Type</param>
        /// <param name="PasteType">Paste where to target node</param>
        /// <returns>bool</returns>
        public bool PasteNode(int SourceNodeID, int TargetNodeID, NodeBusinessLogic.CopyTypes CopyType, NodeBusinessLogic.PasteTypes PasteType)
        {
            try
            {
                // Every CopyType other than Copy is handled as a cut. A PasteType outside the
                // three listed cases returns false without calling any paste method.
                switch (PasteType)
                {
                    case NodeBusinessLogic.PasteTypes.Default:
                        if (CopyType == NodeBusinessLogic.CopyTypes.Copy)
                        {
                            return CopyPasteDefault(SourceNodeID, TargetNodeID);
                        }
                        else
                        {
                            return CutPasteDefault(SourceNodeID, TargetNodeID);
                        }
                    case NodeBusinessLogic.PasteTypes.PasteAbove:
                        if (CopyType == NodeBusinessLogic.CopyTypes.Copy)
                        {
                            return CopyPasteAbove(SourceNodeID, TargetNodeID);
                        }
                        else
                        {
                            return CutPasteAbove(SourceNodeID, TargetNodeID);
                        }
                    case NodeBusinessLogic.PasteTypes.PasteBelow:
                        if (CopyType == NodeBusinessLogic.CopyTypes.Copy)
                        {
                            return CopyPasteBelow(SourceNodeID, TargetNodeID);
                        }
                        else
                        {
                            return CutPasteBelow(SourceNodeID, TargetNodeID);
                        }
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        #region Common Methods
        /// <summary>
        /// Returns true only when category SourceNodeID may be placed under TargetNodeID. The
        /// target must not itself be a category, its children must not be tree nodes, and none of
        /// its children may already have the category's name. Each refusal is logged and gives
        /// false.
        /// </summary>
        public bool IsPossibleToCreateCategory(int SourceNodeID, int TargetNodeID)
        {
            //------------------------------------------
            bool blnRetVal = false;
            //------------------------------------------

            NodeBase TargetNode = GetNode(TargetNodeID, false, false, false, false);
            if (TargetNode.TreeNodeType != NodeBusinessLogic.TreeNodeTypes.Category)
            {
                if (TargetNode.ChildNodeType != NodeBusinessLogic.ChildNodeTypes.TreeNode)
                {
                    MeasurementNode Category = GetCategory(SourceNodeID, false);
                    // NodeNameExsits checks against the category's ParentID, so pointing it at the
                    // target runs the duplicate test among the target's children. The change is
                    // made only on this in-memory object; nothing is saved here.
                    Category.ParentID = TargetNodeID;//set target node id to check the duplicate entry agaist target node
                    if (NodeNameExsits(Category, UltraWave_Suite.Base_Classes.BLShared.UIModes.NewEntry) == false)//if not exsits save
                    {
                        blnRetVal = true;
                    }
                    else
                    {
                        Log.Instance.LogMsg("same type measurement node is exists under target node. can not copy a measurement node.", Log.Level.Error);
                    }
                }
                else
                {
                    Log.Instance.LogMsg("target node has tree nodes as childs. can not copy a measurement node.", Log.Level.Error);
                }
            }
            else
            {
                Log.Instance.LogMsg("target node is a measurement category. A measurement category can not be a parent of another node", Log.Level.Error);
            }

            return blnRetVal;
        }
        #endregion

        #region Persistence
        /// <summary>
        /// Saves a node and then its whole subtree, depth first. The parent is saved before its
        /// children because the ID it returns becomes their ParentID. Saving a child first would
        /// link it to a stale parent ID.
        /// </summary>
        public bool SaveEntireNode(NodeBase CurrentNode)
        {
            int? iCurrentID = null;
            try
            {
                switch (CurrentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode dbNode = CurrentNode as DatabaseNode;
                        //1.save this node
                        iCurrentID = SaveDatabaseNode(dbNode);

                        //2. check for child nodes
                        for (int i = 0; i < dbNode.ChildNodes.Count; i++)
                        {
                            //set parent id of child node in order to hierarchy association and proper loading
                            TreeNode tvNode = dbNode.ChildNodes[i] as TreeNode;
                            // Children of a database node are cast straight to TreeNode, so only
                            // tree nodes are expected directly under a database node.
                            tvNode.ParentID = iCurrentID;
                            // The order number is fetched for each child just before that child is
                            // saved, after its earlier siblings are already stored.
                            tvNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(iCurrentID));

                            SaveEntireNode(tvNode);//posibility of recursive save
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        //1. save this node
                        TreeNode tNode = CurrentNode as TreeNode;
                        iCurrentID = SaveTreeNodeNode(tNode);
                        //2. check for child nodes
                        for (int i = 0; i < tNode.ChildNodes.Count; i++)
                        {
                            //see whether the child node is a tree node
                            if (tNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                            {
                                TreeNode tvNode = tNode.ChildNodes[i] as TreeNode;
                                tvNode.ParentID = iCurrentID;
                                tvNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(iCurrentID));
                                SaveEntireNode(tvNode);//recursive jump
                            }
                            else if (tNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                            {
                                MeasurementNode catNode = tNode.ChildNodes[i] as MeasurementNode;
                                //if found set parent node id of the category node id in order to get a loadable child node
                                catNode.ParentID = iCurrentID;
                                catNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(iCurrentID));
                                SaveCategory(catNode);
                            }
                        }
                        break;
                    // Any other node type, including a category passed in directly, is not saved
                    // here, yet the method still returns true.
                    default:
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Works like the other overload, but also passes WithIcons and PreserveID to each save and
        /// keeps two tallies. CatCount is passed by ref, so counts from nested calls add up in the
        /// caller's variable; it counts categories only. NodeCounter counts every saved database,
        /// tree and category node. It is never reset here, so a caller that starts a new save must
        /// clear it first.
        /// </summary>
        public bool SaveEntireNode(NodeBase CurrentNode, bool WithIcons, bool PreserveID, ref int CatCount)
        {
            int? iCurrentID = null;
            try
            {
                switch (CurrentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode dbNode = CurrentNode as DatabaseNode;
                        //1.save this node
                        iCurrentID = SaveDatabaseNode(dbNode, WithIcons, PreserveID);
                        NodeCounter++;
                        //2. check for child nodes
                        for (int i = 0; i < dbNode.ChildNodes.Count; i++)
                        {
                            //set parent id of child node in order to hierarchy association and proper loading
                            TreeNode tvNode = dbNode.ChildNodes[i] as TreeNode;
                            tvNode.ParentID = iCurrentID;
                            tvNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(iCurrentID));

                            SaveEntireNode(tvNode, WithIcons, PreserveID, ref CatCount);//posibility of recursive save
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        //1. save this node
                        TreeNode tNode = CurrentNode as TreeNode;
                        iCurrentID = SaveTreeNodeNode(tNode, WithIcons, PreserveID);
                        NodeCounter++;
                        //2. check for child nodes
                        for (int i = 0; i < tNode.ChildNodes.Count; i++)
                        {
                            //see whether the child node is a tree node
                            if (tNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                            {
                                TreeNode tvNode = tNode.ChildNodes[i] as TreeNode;
                                tvNode.ParentID = iCurrentID;
                                tvNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(iCurrentID));
                                SaveEntireNode(tvNode, WithIcons, PreserveID, ref CatCount);//recursive jump
                            }
                            else if (tNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                            {
                                MeasurementNode catNode = tNode.ChildNodes[i] as MeasurementNode;
                                //if found set parent node id of the category node id in order to get a loadable child node
                                catNode.ParentID = iCurrentID;
                                catNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(iCurrentID));
                                // Categories go through SaveCategoryNode with PreserveID here,
                                // whereas the other overload uses SaveCategory.
                                SaveCategoryNode(catNode, PreserveID);
                                CatCount = CatCount + 1;
                                NodeCounter++;
                            }
                        }
                        break;
                    default:
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Builds a name for a pasted node by appending the next free counter in parentheses. If
        /// the siblings under ParentID include "Pump (1)" and "Pump (4)", then NodeName "Pump"
        /// gives "Pump (5)". If there is no such sibling it gives "Pump (1)".
        /// </summary>
        public string GetPasteNodeName(int ParentID, string NodeName)
        {
            string strRetVal = string.Empty;
            int? iMaxCounter = null;

            IDataReader dr = null;
            try
            {
                //1. First - filter nodes which exists with the same name
                if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
                {
                    _sSQL = "select node_name from tbl_mast_nodes where node_parentid={0} and node_name like '{1}' and node_name not like '{2}';";
                }
                else
                {
                    // Server databases count only active rows, so the suffix of an inactive
                    // sibling can be handed out again. SQLite counts every row.
                    _sSQL = "select node_name from tbl_mast_nodes where active=true and node_parentid={0} and node_name like '{1}' and node_name not like '{2}';";
                }

                // The first pattern matches names of the form "<NodeName> (...)", and the second
                // drops names that carry two such suffixes, such as "Pump (2) (1)", so only
                // single-suffix copies count toward the counter. Single quotes in the name are
                // doubled so the name stays inside the SQL literal.
                _sSQL = string.Format(_sSQL, ParentID, NodeName.Replace("'", "''") + " (%)", NodeName.Replace("'", "''") + " (%) (%");
                dr = ExecuteReader(_sSQL);
                string strFoundName;
                int iCurrCounter;
                while (dr.Read())
                {
                    strFoundName = dr["node_name"].ToString();
                    if (strFoundName != string.Empty)
                    {
                        // Cuts off the base name by its length, so "Pump (4)" leaves " (4)" to be
                        // parsed.
                        strFoundName = strFoundName.Substring(NodeName.Length);
                    }

                    if ((strFoundName.IndexOf("(") >= 0) && (strFoundName.IndexOf(")") >= 0))
                    {
                        iCurrCounter = 0;
                        // Only the text between the first "(" and the first ")" is parsed. A
                        // non-numeric suffix such as "(a)" fails TryParse and never affects the
                        // counter.
                        if (int.TryParse(strFoundName.Substring(strFoundName.IndexOf("(") + 1, (strFoundName.IndexOf(")") - strFoundName.IndexOf("(") - 1)), out iCurrCounter))
                        {
                            if (iMaxCounter == null)
                            {
                                iMaxCounter = iCurrCounter;
                            }
                            else
                            {
                                if (iCurrCounter > iMaxCounter)
                                {
                                    iMaxCounter = iCurrCounter;
                                }
                            }
                        }
                    }
                }

                //2. close the opened Datareader
                //if it was not closed, create another Connection without using this, becase SQLite dosn't support multiple 
                //conncections for same database. alternately Create a mediator connection with database to open and close 
                //the connection (mediator service)
                dr.Close();

                //build name
                if (!iMaxCounter.HasValue)
                {
                    iMaxCounter = 1;
                }
                else
                {
                    iMaxCounter = iMaxCounter + 1;
                }

                return (NodeName + " (" + iMaxCounter.ToString() + ")");
            }
            catch (Exception ex)
            {
                // Any failure, including a database error, is rethrown as GARRALIAException with
                // only the original message and this method's name.
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetPasteNodeName(int ParentID, string NodeName)");
            }
        }
        #endregion
    }
}
