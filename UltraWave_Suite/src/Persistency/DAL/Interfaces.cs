/*
 * Two object-typed persistence contracts. IMapper's methods take no class name, while
 * IPersistenceFacade's take a className string to pick the target and add cache reload and
 * whole-database recreation. Reads return List<object> or one object by Guid, so callers cast the
 * results. Remove takes an isRealDelete flag.
 */
using System;
using System.Collections.Generic;

namespace UltraWave_Suite.Persistency.DAL
{
    /// <summary>
    /// No access modifier, so it is internal: only this assembly can implement or use it.
    /// </summary>
    interface IMapper
    {
        List<object> Get();
        List<object> Get(object filter);
        List<object> Get(object entity, object filter);
        List<object> Get(object entity, object filterObj1, object filterObj2);
        object Get(Guid uid);
        void Set(object obj);
        void Remove(object obj, bool isRealDelete);
        void Remove(object obj, object objFilter, bool isRealDelete);
        void RecreateTable();
        void ClearCache();
    }

    public interface IPersistenceFacade
    {
        void ReloadPerformanceCaches();
        void ClearCache();
        List<object> Get(string className);
        List<object> Get(object entity, string className);
        List<object> Get(object entity, object filter, string className);
        List<object> Get(object entity, object filter1, object filterObj2, string className);
        object Get(Guid uid, string className);
        void Set(object obj);
        void Remove(object obj, bool isRealDelete);
        void Remove(object obj, object objFilter, bool isRealDelete);
        void RecreateTable(string className);
        void RecreateDatabase();
    }

}
