/*
 * Holds one nullable database version number behind a plain get/set property, with no checks on
 * the value.
 */
using GARRALIA.SharedClasses;

namespace UltraWave_Suite.Device
{
    public class DbInformation
    {
        #region Properties

        private int? _DatabaseVersion;
        public int? DatabaseVersion
        {
            get { return _DatabaseVersion; }
            set { _DatabaseVersion = value; }
        }
        #endregion
    }
}
