/*
 * Passes a Location straight to its own LocationDataAccess instance, which inserts it and returns
 * the new id or null.
 */
namespace UltraWave_Suite.Location
{
    public class LocationBusinessLogic
    {
        #region --public interface--

        public int? SaveLocation(Location location)
        {
            return _locationDataAccess.SaveLocation(location);
        }

        #endregion


        #region --members--

        private LocationDataAccess _locationDataAccess = new LocationDataAccess();

        #endregion

    }
}
