using System.Collections.Generic;
using System;

namespace UltraWave_Suite.Persistency.DAL
{
    /// <summary>
    /// base class of mappers, a mapper takes over an abstract function call from its persistence layer and executes it in a storage specific way
    ///					get			    getX_out
    ///	User function <---- PersistenceLayer <----- PersistenceMapper
    ///    set          setX_out				    removeX_out
    ///	User function ---> ---> PersistenceLayer ---> --->--> PersistenceMapper
    ///    remove       removeX_out 				getX_out
    ///	User function ---> ---> PersistenceLayer ---> --->--> PersistenceMapper
    /// this class offers cache mechanism to support a storage (abstract) independent caching 
    /// it reduces data bandwith, but a changed object (or list of object) will not updated in 
    /// databasecache automatically
    ///  
    /// method list:
    /// List&lt;object&gt; Get(object(class-type) entity);
    /// List&lt;object&gt; Get(object entity, object filter);
    /// object Get(Guid uid);
    /// void Set(object obj);
    /// void Remove(object obj);
    /// void ClearCache();
    /// void RecreateTable();
    /// </summary>
    abstract class PersistenceLayerMapper : IMapper
    {
        /// <summary>
        /// indicates if the cache is synchronized with the storage
        /// </summary>
        protected bool m_data_sync;


        protected PersistenceLayerMapper()
        {
        }

        /// <summary>
        /// gets a list of persistency objects
        /// </summary>
        /// <param name="entity">
        /// as filter it contains the class type template (see examples)
        /// else it must contains the list of objects itself after call
        /// </param>
        public abstract List<object> Get(object entity);

        /// <summary>
        /// gets a list of persistency objects depending on the class type and a object filter
        /// </summary>
        /// <param name="entity">template of loaded object or loaded object itself</param>
        /// <param name="filter">in case of filter</param>
        public abstract List<object> Get(object entity, object filter);

        /// <summary>
        /// gets a list of persistency objects depending on the class type and a object filter
        /// </summary>
        /// <param name="entity">template of loaded object or loaded object itself</param>
        /// <param name="filter1">in case of filter object1</param>
        /// <param name="filter2">in case of filter object2</param>
        /// <returns></returns>
        public abstract List<object> Get(object entity, object filter1, object filter2);

        /// <summary>
        /// Parameterless Get loads the whole type; ReloadPerformanceCaches calls it right after
        /// ClearCache.
        /// </summary>
        public abstract List<object> Get();


        /// <summary>
        /// gets a persistency object from unique guid number
        /// </summary>
        /// <param name="uid">contains the unique guid of an object</param>
        public virtual object Get(Guid uid)
        {
            // The cache is keyed by the guid's ToString() form (lowercase with hyphens), so
            // entries must be added under that exact text to be found. A hit returns the cached
            // object without any storage read.
            if (m_cache_list.ContainsKey(uid.ToString()))
                return m_cache_list[uid.ToString()];

            // On a miss nothing here adds the result to the cache; whether GetFromStorage caches
            // it is up to the subclass.
            return this.GetFromStorage(uid);
        }



        /// <summary>
        /// gets a persistency object from unique guid number from storage 
        /// </summary>
        /// <param name="uid">contains the unique guid of an object</param>
        public abstract object GetFromStorage(Guid uid);


        /// <summary>
        /// updates the persistency object, if object is a new one, the object will be read and inserted persistancy layer.
        /// </summary>
        /// <param name="obj">persistency object itself</param>
        public abstract void Set(object obj);

        /// <summary>
        /// removes the persistency object from persistency storage, if real deleted is false then the database entry will be set to hide (delete flag = false)
        /// </summary>
        /// <param name="obj">the persistency object to remove</param>
        public abstract void Remove(object obj, bool isRealDelete);

        public abstract void Remove(object obj, object objFilter, bool isRealDelete);

        /// <summary>
        /// clears cache of list
        /// </summary>
        public virtual void ClearCache()
        {

            // Emptying the list and resetting m_data_sync go together, so the cache is never
            // marked in sync while empty.
            m_cache_list.Clear();
            m_data_sync = false;
        }

        /// <summary>
        /// trunc the storage-specific technique (database table) and resets its sequence number
        /// </summary>
        public abstract void RecreateTable();


        /// <summary>
        /// Gives subclasses read and replace access to the cache. Assigning a new dictionary swaps
        /// the one Get(Guid) and ClearCache use, and assigning null makes both throw
        /// NullReferenceException.
        /// </summary>
        protected Dictionary<string, object> cacheList
        {
            get { return this.m_cache_list; }
            set { this.m_cache_list = value; }
        }

        /// <summary>
        /// Created with the instance, so Get(Guid) and ClearCache work before anything is loaded.
        /// </summary>
        Dictionary<string, object> m_cache_list = new Dictionary<string, object>();
    }
}
