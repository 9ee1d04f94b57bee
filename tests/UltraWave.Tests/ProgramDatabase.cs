using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Npgsql;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.DatabaseSetup;
using UltraWave_Suite.Login;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemImage;
using Xunit;
using Sensor = UltraWave_Suite.Sensor.Sensor;

namespace UltraWave.Tests
{
    /// <summary>
    /// The program's database state, once for every test that needs it: a schema made by the program's own setup
    /// (DbSetupBusinessLogic.InitializeAndUpdateDatabase, factory sensors and settings included) and the database
    /// "Plant" as its default, with cultures and user set as PredMainStart sets them. The program keeps this state in
    /// statics, so a test that moves it (another schema) puts it back. PostgreSQL from ULTRAWAVE_PGHOST,
    /// ULTRAWAVE_PGPORT, ULTRAWAVE_PGUSER and ULTRAWAVE_PGPASSWORD, by default 127.0.0.1:5432 as postgres/postgres.
    /// </summary>
    public class ProgramDatabase : IDisposable
    {
        public const string Collection = "program database";
        public readonly string Schema = "uwtest_" + Guid.NewGuid().ToString("N");
        public readonly int DatabaseID;
        private readonly string m_Admin;
        private readonly Dictionary<string, int> m_Databases = new Dictionary<string, int>();

        public ProgramDatabase()
        {
            DBConnection connection = new DBConnection();
            connection.Provider = "PostGreSQL";
            connection.ServerHost = Setting("ULTRAWAVE_PGHOST", "127.0.0.1");
            connection.ServerPort = Setting("ULTRAWAVE_PGPORT", "5432");
            connection.UserName = Setting("ULTRAWAVE_PGUSER", "postgres");
            connection.Password = Setting("ULTRAWAVE_PGPASSWORD", "postgres");
            connection.Database = "postgres";
            connection.Schema = Schema;
            // The local server's snakeoil certificate fails Npgsql's validation under mono.
            DBConnection.m_SslMode = SslMode.Disable;
            m_Admin = string.Format("Host={0};Port={1};Username={2};Password={3};Database=postgres;SslMode=Disable",
                connection.ServerHost, connection.ServerPort, connection.UserName, connection.Password);

            DAShared.CreateDatabase(connection);
            Assert.True(DbSetupBusinessLogic.InitializeAndUpdateDatabase());
            // As PredMainStart does before it builds the main window (no start configuration).
            BLShared.CurrentCulture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            BLShared.CurrentUICulture = BLShared.DefaultCulture;
            BLShared.CurrentUser = LoginUserManager.RetrieveSystemUser();
            NodeBusinessLogic.IsRescueDBLoaded = false;

            NodeBusinessLogic nodes = new NodeBusinessLogic();
            Assert.True(nodes.SaveDatabase("Plant", nodes.RetrieveDatabaseIcon()));
            DatabaseID = nodes.RetrieveDatabase("Plant").NodeID.Value;
            Assert.True(nodes.SetDefaultDatabase(DatabaseID, Schema));
        }

        private static string Setting(string name, string fallback)
        {
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        /// <summary>
        /// Runs sql beside the program ({schema} names the schema), with values as @p0, @p1…
        /// </summary>
        public object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection db = new NpgsqlConnection(m_Admin))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql.Replace("{schema}", Schema), db))
            {
                db.Open();
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// A further database (made on first use) for points with readings, so that the main window's tests, which
        /// show Plant and the matrix of its points, do not meet the readings of other tests.
        /// </summary>
        public int Database(string name)
        {
            if (!m_Databases.ContainsKey(name))
            {
                NodeBusinessLogic nodes = new NodeBusinessLogic();
                Assert.True(nodes.SaveDatabase(name, nodes.RetrieveDatabaseIcon()));
                m_Databases[name] = nodes.RetrieveDatabase(name).NodeID.Value;
            }
            return m_Databases[name];
        }

        /// <summary>
        /// An area (a tree node without pictures) under the node given, by default under Plant.
        /// </summary>
        public int NewArea(string name, int? parentID = null)
        {
            return new NodeBusinessLogic().SaveTreeNode(parentID ?? DatabaseID, name, string.Empty, new List<SysImage>(), null).Value;
        }

        /// <summary>
        /// The first sensor of the group that the factory data (Resources/Sensors.xml) puts in the schema.
        /// </summary>
        public Sensor FactorySensor(SensorBusinessLogic.SensorGroups type)
        {
            SensorBusinessLogic sensors = new SensorBusinessLogic();
            return sensors.RetrieveAllSensorsInSensorGroup(sensors.RetrieveSensorGroup(type).SensorGroupID.Value).First();
        }

        public void Dispose()
        {
            Scalar("DROP SCHEMA " + Schema + " CASCADE;");
        }
    }

    [CollectionDefinition(ProgramDatabase.Collection)]
    public class ProgramDatabaseCollection : ICollectionFixture<ProgramDatabase>
    {
    }
}
