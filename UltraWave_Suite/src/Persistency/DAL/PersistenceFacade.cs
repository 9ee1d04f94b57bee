using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.DAL.PostGreSQL;

namespace UltraWave_Suite.Persistency.DAL
{
    /// <summary>
    /// persistency abstraction facade supports a centralize access to persistency, stands for general database function
    /// an inherited PersistenceFacade stands for additional general function like general database function
    /// 
    /// Currently supported persisitency abstraction layers are:
    /// 
    /// - PostGreSQL:							default pesistency abstraction medium
    ///  
    /// how to use:
    /// PersistenceFacade.GetInstance.Type = PersistenceLayerFactory.PersistenceLayerType.PostGreSQL;
    /// PersistenceFacade.GetInstance.Get(typeof(Corp).Name);
    /// </summary>
    public class PersistenceFacade : IPersistenceFacade
    {
        /// <summary>
        /// singleton object facade.m_facade
        /// </summary>
        private static PersistenceFacade m_facade;

        /// <summary>
        /// interface object of persistency abstraction layer, its functions will be wrapped by facade-object
        /// </summary>
        private IPersistenceFacade m_persistantLayer;

        /// <summary>
        /// type of persistency abstraction layer
        /// </summary>
        private PersistenceLayerFactory.PersistenceLayerType m_type;

        /// <summary>
        /// determines the depth of abstraction level (saving bandwith)
        /// </summary>
        protected int m_level;

        /// <summary>
        /// indicates the call depth of facade access e.g.: if an object x calls GetObjectX with lazyness level = 0 then this object and all childs will be loaded from database
        /// </summary>
        private int m_callDepth;

        /// <summary>
        /// creates an instance of persistency abstraction facade with postgreSQL database
        /// sets culture info to en-US
        /// </summary>
        private PersistenceFacade()
        {

            // #48681 Datenbanktransfer und Datensenden funktioniert in Russland nicht. (fremde Datenbank). workaround
            CultureInfo culture = new CultureInfo("en-US");
            // The culture is set before the layer is created, so formatting during mapper creation
            // already uses en-US. Only the thread that first reads GetInstance is affected; other
            // threads keep their own culture.
            Thread.CurrentThread.CurrentCulture = culture;

            this.m_type = PersistenceLayerFactory.PersistenceLayerType.PostGreSQL;
            // The factory returns the layer singleton, so this facade and any later Type change
            // share the same mappers and caches.
            this.m_persistantLayer = PersistenceLayerFactory.GetPersistenceLayer(this.m_type);
        }
        /// <summary>
        /// clear cache of all persistency classes
        /// </summary>
        public void ClearCache()
        {
            m_persistantLayer.ClearCache();
        }

        public void ReloadPerformanceCaches()
        {
            // Reloads the node caches only; see AbstractPersistenceLayer.ReloadPerformanceCaches.
            m_persistantLayer.ReloadPerformanceCaches();
        }

        /// <summary>
        /// gets a list of persistency objects depending on the type (classname)
        /// </summary>
        /// <param name="className">type of persistency object</param>
        public List<object> Get(string className)
        {
            // Each method below forwards unchanged to the current layer. An unknown className or
            // type is logged and thrown there, not here.
            return m_persistantLayer.Get(className);
        }

        public List<object> Get(object entity, string className)
        {
            return m_persistantLayer.Get(entity, className);
        }

        public List<object> Get(object entity, object filterObj, string className)
        {
            return m_persistantLayer.Get(entity, filterObj, className);
        }

        public List<object> Get(object entity, object filterObj1, object filterObj2, string className)
        {
            return m_persistantLayer.Get(entity, filterObj1, filterObj2, className);
        }

        /// <summary>
        /// Single-object lookup by guid. The mapper answers from its cache when the guid's string
        /// form is a key there.
        /// </summary>
        public object Get(Guid uid, string className)
        {
            return m_persistantLayer.Get(uid, className);
        }

        public void Set(object obj)
        {
            // The layer picks the mapper from obj's runtime type, so no className is passed.
            m_persistantLayer.Set(obj);
        }

        public void Remove(object obj, bool isRealDelete)
        {
            m_persistantLayer.Remove(obj, isRealDelete);
        }

        public void Remove(object obj, object objFilter, bool isRealDelete)
        {
            m_persistantLayer.Remove(obj, objFilter, isRealDelete);
        }

        public void RecreateTable(string className)
        {
            m_persistantLayer.RecreateTable(className);
        }

        public void RecreateDatabase()
        {
            m_persistantLayer.RecreateDatabase();
        }

        /// <summary>
        /// creates an instance of persistency abstraction facade (if not exists) and gets this instance also
        /// this class is a singleton
        /// </summary>
        public static PersistenceFacade GetInstance
        {
            get
            {
                // Lazily created on first access. The constructor's culture change happens at that
                // moment, on the calling thread.
                if (m_facade == null)
                    m_facade = new PersistenceFacade();

                return m_facade;
            }
        }
        /// <summary>
        /// type of persistency abstraction layer, on setting type a new instance of persistency abstraction layer will be created 
        /// set default type in class constructor by analog function: "PersistenceLayerFactory.GetPersistenceLayer(m_type)"
        /// </summary>
        public PersistenceLayerFactory.PersistenceLayerType Type
        {
            get { return m_type; }
            set {
                    m_type = value;
                    // Setting the type replaces the layer at once. For PostGreSQL the factory
                    // hands back the same singleton, so setting it again keeps existing caches.
                    m_persistantLayer = PersistenceLayerFactory.GetPersistenceLayer(value);
                }

        }

        /// <summary>
        /// tell the persitency layer how deep it should follow the single references of objects 
        /// high lazyness performans low resource consumtion /heigh database and memory bandwith
        /// low lazyness results in high resource consumtion / low resource bandwith depends on implementation 
        /// </summary>
        public int LazynessLevel
        {
            get { return m_level; }
            set { m_level = value; }
        }

        public int CallDepth
        {
            get { return m_callDepth; }
            set { m_callDepth = value; }
        }


    }
}
