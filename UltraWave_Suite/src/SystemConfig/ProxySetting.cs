/*
 * Holds proxy configuration as plain get/set properties with no checks: an address, a port kept as
 * text, a user name, password and domain, and two flags for authentication and for the proxy as a
 * whole. Nothing here links the flags to the other values, so callers decide what each flag
 * governs.
 */
namespace UltraWave_Suite.SystemConfig
{
    public class ProxySetting
    {
        string _Address;
        /// <summary>
        /// Stored as a string, so any text is accepted and nothing is parsed as a number.
        /// </summary>
        string _Port;
        string _UserName;
        string _Password;
        string _Domain;
        bool _AuthenticationEnabled;
        bool _ProxySettingsEnabled;

        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        public string Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }
        public bool AuthenticationEnabled
        {
            get { return _AuthenticationEnabled; }
            set { _AuthenticationEnabled = value; }
        }
        public bool ProxySettingsEnabled
        {
            get { return _ProxySettingsEnabled; }
            set { _ProxySettingsEnabled = value; }
        }
    }
}
