using System;

namespace UltraWave_Suite.Persistency.DAL
{
    /// <summary>
    /// this is a factory for persistency abstraction layers
    /// add new static member variable to store an instance (singleton) of abstraction layer 
    /// add create method
    /// add database and wrapper to select new persistency database layer  (database layer wrapper; hashtables key, values)
    /// </summary>
    public abstract class PersistenceLayerFactory
    {

        /// <summary>
        /// the following persistency abstraction layers are supported:
        /// PostGreSQL
        /// </summary>
        public enum PersistenceLayerType
        {
            PostGreSQL
        };

        /// <summary>
        /// instanciates a specific persistence layer and saves this instance
        /// see "persistance layer types"
        /// </summary>
        /// <param name="layerType">define the type of persistence layer</param>
        public static IPersistenceFacade GetPersistenceLayer(PersistenceLayerType layerType)
        {


            // PostGreSQL is the only member; any other value, e.g. an integer cast to the enum,
            // reaches the throw below.
            if (layerType == PersistenceLayerType.PostGreSQL)
                return PostGreSQLPersistenceLayer.GetInstance;

            throw new Exception("PersistenceLayerType unknown");
        }


    }
}
