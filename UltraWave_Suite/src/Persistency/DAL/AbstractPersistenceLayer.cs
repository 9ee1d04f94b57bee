using System;
using System.Collections;
using System.Collections.Generic;
using UltraWave_Suite.Node;
using UltraWave_Suite.Persistency;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Persistency.DAL
{
    /// <summary>
    /// base class of a persistence layer, contains all functions of responsibility chain to forward function call to mapper
    /// a mapper takes over an abstract function call from its persistence layer and executes it in a storage specific way
    ///				               get                    getX
    ///	User function <-----  PersistenceLayer  <------  PersistenceMapper
    ///             set               setX                    removeX
    ///	User function --> ---> PersistenceLayer --> ---> PersistenceMapper
    ///             remove         removeX 			    get
    ///	User function --> ---> PersistenceLayer ---> ---> PersistenceMapper
    /// method list:
    /// public Collections GetMappers	sends back a list of all specific mapper depending on the type of persistence layer 
    /// public List&lt;object&gt; Get(string className)	sends back an object list depending on the class type name
    /// public List&lt;object&gt; Get(object entity, string className)	
    /// public List&lt;object&gt; Get(object entity, object filter, string className)	
    /// public List&lt;object&gt; Get(object entity, object filterObj1, object filterObj2, string className)	
    /// public object Get(Guid uid, string className)
    /// void Set(object obj)	updates the persistency object, if object is a new one, the object will be read 
    /// void Remove(object obj, bool isRealDelete)	removes the persistency object from persistency storage, if real deleted is false then the database entry will be set to hide
    /// void RecreateTable(string className) 	truncs the table and resets its sequence number
    /// public void ClearCache()
    /// void RecreateDatabase()			truncs all tables and resets its sequence numbers
    /// </summary>
    abstract class AbstractPersistenceLayer : IPersistenceFacade
    {

        /// <summary>
        /// contains all mappers which a persistence layer stands for
        /// </summary>
        public Hashtable m_mappers;


        /// <summary>
        /// gets all mappers which a persistence layer stands for
        /// </summary>
        public abstract Hashtable GetMappers();


        /// <summary>
        /// creates all mappers which a persistence layer stands for
        /// </summary>
        public AbstractPersistenceLayer()
        {
            // GetMappers is virtual and runs here, before the derived constructor body, so an
            // override must not rely on state that body sets. Each instance builds its own mapper
            // set, and with it its own caches.
            m_mappers = this.GetMappers();
        }

        /// <summary>
        /// Refreshes only the node caches, meaning mappers whose key equals one of the three node
        /// class names. Other mappers keep their caches untouched.
        /// </summary>
        public void ReloadPerformanceCaches()
        {
            foreach (String classname in m_mappers.Keys)
            {
                if ((classname  == DatabaseNode.className)
                ||  (classname  ==TreeNode.className)
                ||  (classname  ==MeasurementNode.className))
                {
                    // Clearing first empties the cache and resets the sync flag, so the following
                    // Get does not start from the old entries.
                    IMapper mapper = (IMapper)m_mappers[classname];
                    mapper.ClearCache();

                    // load  all data into memory cache if caching is activated
                    mapper.Get();
                }
            }
        }



        /// <summary>
        /// clear cache of all persistency classes
        /// </summary>
        public void ClearCache()
        {
            // Iterates the registered keys only, so the private overload's unknown-name check
            // cannot fire from here.
            foreach (String classname in m_mappers.Keys)
            {
                ClearCache(classname);
            }

        }

        /// <summary>
        /// clears cache of a specific class type
        /// </summary>
        /// <param name="className">the name of persistency class to clear cache</param>
        private void ClearCache(string className)
        {
            // Every public entry point repeats this check. An unknown name is logged at error
            // level and then thrown as a plain System.Exception, so callers cannot catch it by a
            // narrower type.
            if (m_mappers.ContainsKey(className) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", className));
            }
            //--- call specific mapper ClearCache-Function
            IMapper mapper = (IMapper)m_mappers[className];
            mapper.ClearCache();
        }


        /// <summary>
        /// gets a list of persistency objects from a storage depending on the type (classname)
        /// </summary>
        /// <param name="className">indicates the object type of list</param>
        public List<object> Get(string className)
        {
            // className must match a key exactly. Keys are short type names (Type.Name) without
            // namespace, compared case-sensitively.
            if (m_mappers.ContainsKey(className) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", className));
            }
            //--- call specific mapper Get-Function
            IMapper mapper = (IMapper)m_mappers[className];
            return mapper.Get();
        }
        /// <summary>
        /// gets a list of persistency objects depending on the class type and an entity
        /// </summary>
        /// <param name="entity">contains the class type template (see examples)</param>
        /// <param name="className">indicates the object type of list</param>
        public List<object> Get(object entity, string className)
        {
            if (m_mappers.ContainsKey(className) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", className));
            }
            //--- call specific mapper Get-Function
            IMapper mapper = (IMapper)m_mappers[className];
            // The meaning of entity is decided by the mapper; this layer only selects the mapper
            // by className and passes entity through unchanged.
            return mapper.Get(entity);
        }
        /// <summary>
        /// gets a list of persistency objects from a storage depending on the class type and a object filter
        /// </summary>
        /// <param name="entity">template of loaded object or loaded object itself</param>
        /// <param name="filter">in case of filter</param>
        public List<object> Get(object entity, object filter, string className)
        {
            if (m_mappers.ContainsKey(className) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", className));
            }
            //--- call specific mapper Get-Function
            IMapper mapper = (IMapper)m_mappers[className];
            // Filter objects are forwarded as-is; their type is interpreted by the selected mapper
            // only.
            return mapper.Get(entity, filter);
        }

        /// <summary>
        /// Two-filter variant, with the same lookup and error behaviour as the overloads above.
        /// </summary>
        public List<Object> Get(object entity, object filterObj1, object filterObj2, string className)
        {
            if (m_mappers.ContainsKey(className) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", className));
            }
            //--- call specific mapper Get-Function
            IMapper mapper = (IMapper)m_mappers[className];
            return mapper.Get(entity, filterObj1, filterObj2);

        }

        /// <summary>
        /// gets a persistency object from unique guid number
        /// </summary>
        /// <param name="uid">contains the unique guid of an object</param>
        /// <param name="className">indicates the object type of persistency object</param>
        public object Get(Guid uid, string className)
        {
            if (m_mappers.ContainsKey(className) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", className));
            }
            //--- call specific mapper Get-Function
            IMapper mapper = (IMapper)m_mappers[className];
            // Goes through the mapper's cache lookup first; see PersistenceLayerMapper.Get(Guid).
            return mapper.Get(uid);
        }
        /// <summary>
        /// updates the persistency object, if object is a new one, the object will be read and inserted persistancy layer.
        /// </summary>
        /// <param name="obj">persistency object itself</param>
        public void Set(object obj)
        {
            // The mapper is chosen from the object's runtime type name, not a passed className. An
            // instance of a subclass of a mapped type has its own Name and is rejected. A null obj
            // throws NullReferenceException here.
            Type entity = obj.GetType();
            if (m_mappers.ContainsKey(entity.Name) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", entity.Name), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", entity.Name));
            }
            //--- call specific mapper Set-Function
            IMapper mapper = (IMapper)m_mappers[entity.Name];
            mapper.Set(obj);
        }
        
        
        /// <summary>
        /// removes the persistency object from persistency storage, if real deleted is false then the database entry will be set to hide (delete flag = false)
        /// the storage-specific technique (database table) will be taken from persitency object type (typeof(object))
        /// </summary>
        /// <param name="obj">the persistency object to remove</param>
        /// <param name="isRealDelete">false  -> object will be set not frequently used (mark for delete; delete flag = false); object can be activate again with next set()</param>
        public void Remove(object obj, bool isRealDelete)
        {
            // Same runtime-type lookup as Set. How isRealDelete is carried out is left entirely to
            // the mapper.
            Type entity = obj.GetType();
            if (m_mappers.ContainsKey(entity.Name) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", entity.Name), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", entity.Name));
            }
            //--- call specific mapper Remove-Function
            IMapper mapper = (IMapper)m_mappers[entity.Name];
            mapper.Remove(obj, isRealDelete);
        }

        /// <summary>
        /// Variant with an extra filter object that the mapper interprets. Routing is again by the
        /// runtime type name of obj.
        /// </summary>
        public void Remove(object obj, object objFilter, bool isRealDelete)
        {
            Type entity = obj.GetType();
            if (m_mappers.ContainsKey(entity.Name) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", entity.Name), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", entity.Name));
            }
            //--- call specific mapper Remove-Function
            IMapper mapper = (IMapper)m_mappers[entity.Name];
            mapper.Remove(obj, objFilter, isRealDelete);
        }

        /// <summary>
        /// trunc the storage-specific technique (database table) and resets its sequence number
        /// </summary>
        /// <param name="className">indicates the object type of persistency object</param>
        public void RecreateTable(string className)
        {
            // This layer does not clear any cache around the reset; any cache handling is inside
            // the mapper.
            if (m_mappers.ContainsKey(className) == false)
            {
                Log.Instance.LogMsg(string.Format("Unhandled class type ({0}) in DAL.", className), Log.Level.Error);
                throw new System.Exception(string.Format("Unhandled class type ({0}) in DAL.", className));
            }
            //--- call specific mapper Recreate-Table-Function
            IMapper mapper = (IMapper)m_mappers[className];
            mapper.RecreateTable();
        }
        /// <summary>
        /// trunc all storage-specific technique (database table) and resets its sequence number
        /// </summary>
        public void RecreateDatabase()
        {
            // Hashtable enumeration order is unspecified, so tables are reset in no fixed order.
            // If one RecreateTable throws, the remaining tables are not reset.
            foreach (String key in m_mappers.Keys)
            {
                IMapper mapper = (IMapper)m_mappers[key];
                mapper.RecreateTable();
            }


        }
    }
}
