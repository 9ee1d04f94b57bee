/*
 * Keeps the settings for one database connection and turns them into connection strings.
 * BuildConnectionString picks a format by the Provider text. BuildConnectionStringServerIsReady
 * always uses the longer format with SSL and timeouts and ignores Provider. The SSL mode is one
 * static value shared by all instances, so setting it changes every string built afterwards.
 * SQLiteDatabase is not stored but worked out on each read from the device type recorded in
 * BLShared.
 */
using System;

namespace UltraWave_Suite.Base_Classes
{
    public class DBConnection
    {
        private string _Provider = String.Empty;
        private string _ServerHost = String.Empty;
        private string _ServerPort = String.Empty;
        private string _UserName = String.Empty;
        private string _Password = String.Empty;
        private string _Database = String.Empty;

        /// <summary>
        /// Static and public, so one assignment affects strings built afterwards by every instance
        /// and by both build methods.
        /// </summary>
        public static Npgsql.SslMode m_SslMode = Npgsql.SslMode.Require;

        private string _Schema = String.Empty;

        /// <summary>
        /// Copies the seven connection settings through their properties; the test timeout is not
        /// copied, so the copy reports "5" from TestConnectionTimeout until one is set.
        /// </summary>
        public DBConnection(DBConnection from)
        {
            _Provider = from.Provider;
            _ServerHost = from.ServerHost;
            _ServerPort = from.ServerPort;
            _UserName = from.UserName;
            _Password = from.Password;
            _Database = from.Database;
            _Schema = from.Schema;
        }

        public DBConnection()
        {
        }

        /// <summary>
        /// Raw text as set; it is read only through TestConnectionTimeout, which substitutes a
        /// default when the text is not an integer.
        /// </summary>
        private string _TestConnectionTimeout = String.Empty;

        public String BuildConnectionString(string SchemaName)
        {
            // Provider is matched exactly and case-sensitively, so "postgresql" falls to the
            // default branch, which builds the same string as MySQL.
            switch (_Provider)
            {
                case "MySQL":
                    return String.Format("server={0};port={1};database={2};user id={3};pwd={4}",
                    _ServerHost, _ServerPort, _Database, _UserName, _Password);
                case "PostGreSQL":
                    // The search path comes from the SchemaName argument, not from the Schema
                    // property, and is written inside double quotes; SslMode is written as the
                    // enum name, e.g. "Require".
                    return String.Format("server={0};port={1};database={2};user id={3};pwd={4};ApplicationName=Ultranalysis Suite Lite;Pooling=true;SslMode={5};SearchPath=\"{6}\"",
                        _ServerHost, _ServerPort, _Database, _UserName, _Password, m_SslMode.ToString(), SchemaName);
                default:
                    return String.Format("server={0};port={1};database={2};user id={3};pwd={4}",
                        _ServerHost, _ServerPort, _Database, _UserName, _Password);;
            }

        }

        /// <summary>
        /// The caller text is appended to the application name, and the one timeout value fills
        /// Timeout, Connection Pruning Interval and Connection Idle Lifetime; with no valid timeout
        /// set, all three read 5.
        /// </summary>
        public string BuildConnectionStringServerIsReady(string caller)
        {
            return String.Format("server={0};port={1};database={2};user id={3};pwd={4};ApplicationName=Ultranalysis Suite - {5};Timeout={6};Pooling=True;Connection Pruning Interval={6};Connection Idle Lifetime={6};SslMode={7}",
            _ServerHost, _ServerPort, _Database, _UserName, _Password, caller, TestConnectionTimeout, m_SslMode.ToString());
        }
        public String Provider
        {
            get { return _Provider; }
            set { _Provider = value; }
        }
        public String ServerHost
        {
            get { return _ServerHost; }
            set { _ServerHost = value; }
        }

        public String ServerPort
        {
            get { return _ServerPort; }
            set { _ServerPort = value; }
        }

        public String UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public String Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public String Database
        {
            get { return _Database; }
            set { _Database = value; }
        }

        public String Schema
        {
            get { return _Schema; }
            set { _Schema = value; }
        }

        public String TestConnectionTimeout
        {
            // Any text that int.TryParse rejects, such as an empty or null value or "abc", yields
            // "5"; valid text such as "10" is returned exactly as stored, not reformatted.
            get { if (int.TryParse(_TestConnectionTimeout, out int timeout) == false)
                    return "5";
                return _TestConnectionTimeout; }
            set { _TestConnectionTimeout = value; }
        }

        public string SQLiteDatabase
        {
            get
            {
                // Recomputed on every read from the connected device type; any type other than the
                // three listed gives "unknown".
                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                    return "predmain.db";
                else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2)
                    return "predmain_garralia270_mk2.db";
                else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340)
                    return "garralia280.db";

                return "unknown";
            }
        }
        /// <summary>
        /// The password is shown only as "****" when set and as nothing otherwise; schema and
        /// timeout are left out.
        /// </summary>
        public override String ToString()
        {
            return
                "DBConnection:" +
                " provider: " + Provider +
                " host: " + ServerHost +
                " port: " + ServerPort +
                " username: " + UserName +
                " password: " + (String.IsNullOrEmpty(Password) ? "" : "****") +
                " db: " + Database +
                " sqldb: " + SQLiteDatabase;
        }
    }
}
