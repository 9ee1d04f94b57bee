using System.Collections;
using UltraWave_Suite.Node;
using UltraWave_Suite.Persistency.DAL.PostGreSQL;
using UltraWave_Suite.Persistency.Model;

namespace UltraWave_Suite.Persistency.DAL
{
    /// <summary>
    /// persistency abstraction layer for PostGreSQL, 
    ///	stands for all mappers mapping typical PostGreSQL functions 
    ///	see general information AbstractPersistenceLayer
    /// </summary>
    class PostGreSQLPersistenceLayer : AbstractPersistenceLayer
    {
        #region singleton behavior
        /// <summary>
        /// singleton object m_layer
        /// </summary>
        static private PostGreSQLPersistenceLayer m_layer;
        #endregion


        /// <summary>
        /// creates all mappers depending on PostGreSQL and its performance specifications
        /// no other storage technique (e.g. csv, xls, xml) is supported yet
        /// </summary>
        public override Hashtable GetMappers()
        {
            // Keys are Type.Name, the short name without namespace. Callers pass them as
            // className, and Set and Remove derive them from obj.GetType(). Two mapped types
            // sharing a short name would make this initializer throw ArgumentException. Every call
            // builds new mappers with empty caches.
            return new Hashtable
            {
                { typeof(TestPersistency).Name, new TestPersistencyMapper() },
                { typeof(NodeBase).Name, new NodeBaseMapper() },
                { typeof(DatabaseNode).Name, new DatabaseNodeMapper() },
                { typeof(TreeNode).Name, new TreeNodeMapper() },
                { typeof(MeasurementNode).Name, new MeasurementNodeMapper() },
                { typeof(SystemImage.SysImage).Name, new SysImageMapper() },
                { typeof(Narrative).Name, new NarrativeMapper() },
                { typeof(NaviPoint).Name, new NaviPointMapper() },
            };
        }

        #region singleton 
        /// <summary>
        /// singleton class
        /// only one database layer will be used
        /// </summary>
        static public PostGreSQLPersistenceLayer GetInstance
        {
            get
            {
                // Created on first access and reused afterwards, so mappers and their caches live
                // as long as the process.
                if (m_layer == null)
                    m_layer = new PostGreSQLPersistenceLayer();

                return m_layer;
            }
        }


        #endregion
    }
}
