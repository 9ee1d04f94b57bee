/*
 * Sets up the event tables by calling EventDataAccess.CreateDatabaseObjects through one data
 * access instance created with the object. It returns true on success and lets any exception
 * escape to the caller instead of returning false.
 */
using System;
using System.Resources;
using System.Reflection;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Event
{
    public partial class EventBusinessLogic
    {
        #region Member variables
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Event.EventStrings", Assembly.GetExecutingAssembly());
        private EventDataAccess _DataAccess = new EventDataAccess();
        #endregion

        #region Public methods
        public bool InitializeEvent()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        #endregion
    }
}
