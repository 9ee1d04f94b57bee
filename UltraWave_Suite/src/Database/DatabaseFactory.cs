using UltraWave_Suite.Base_Classes;
using MySql.Data.MySqlClient;
using Npgsql;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// Provides the concrete 'IDatabase' instance, that helps
    /// the application to work with any database by 'late binding'
    /// abstraction.
    /// </summary>
    internal sealed class DatabaseFactory
    {
        /// <summary>
        /// Suites for Asset Management System
        /// </summary>
        /// <param name="Connection">Database Connection object defintion</param>
        /// <returns>Appropriate concrete instance of an IDatabase</returns>
        public static IDatabase GetDatabase(DBConnection Connection)
        {
            // Stays null for any provider not matched below, so callers get null rather than an
            // exception. SQLite is only available through the string overload.
            IDatabase Db = null;

            // The string is built once with the schema current at this moment.
            string ConnectionString = Connection.BuildConnectionString(DAShared.CurrentSchema);

            switch (Connection.Provider)
            {
                case "MySQL":
                    Db = new MySQL(ConnectionString);
                    break;

                case "PostGreSQL":
                    // Only PostgreSQL keeps the DBConnection, because DbBase.OpenConnection
                    // rebuilds the string from it only for that type, so later schema changes take
                    // effect on the next open.
                    Db = new PostGreSQL(ConnectionString);
                    ((PostGreSQL)Db).SetConnection(Connection);
                    break;
            }
            return Db;
        }

        /// <summary>
        /// Suites for external database access
        /// </summary>
        /// <param name="Provider">Database provider</param>
        /// <param name="ConnectionString">Connection string</param>
        /// <returns>Appropriate concrete instance of an IDatabase</returns>
        public static IDatabase GetDatabase(string Provider, 
                                                                    string ConnectionString)
        {
            // No DBConnection is kept here, so the given string is used unchanged for the whole
            // life of the instance, PostgreSQL included.
            IDatabase Db = null;

            // Provider names must match exactly and case-sensitively, e.g. "PostGreSQL" as spelled
            // here.
            switch (Provider)
            {
                case "MySQL":
                    Db = new MySQL(ConnectionString);
                    break;

                case "PostGreSQL":
                    Db = new PostGreSQL(ConnectionString);
                    break;

                case "SQLite":
                    Db = new SQLite(ConnectionString);
                    break;
            }

            return Db;
        }
    }
}
