using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.CustomUIControls.MatrixPanel;
using UltraWave_Suite.Database;
using UltraWave_Suite.DatabaseSetup;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.SystemImage;
using Xunit;

namespace UltraWave.Tests
{
    public class GraphsTests
    {
        /// <summary>
        /// The spectrum FFTMeasurement builds (FftC2C over the fftw wrapper, as FrequencyDomainPanel
        /// does) of a 50 Hz sine sampled 1024 times a second for one second: one bin per Hz, the
        /// peak at bin 50 with the sine's amplitude.
        /// </summary>
        [Fact]
        public void FftOfASine_PeaksAtItsFrequency()
        {
            double[] sine = Enumerable.Range(0, 1024).Select(i => 0.5 * Math.Sin(2 * Math.PI * 50 * i / 1024.0)).ToArray();
            MethodInfo fft = typeof(FFTMeasurement).GetMethod("FftC2C", BindingFlags.NonPublic | BindingFlags.Static);

            double[] spectrum = (double[])fft.Invoke(null, new object[] { sine, true });

            Assert.Equal(512, spectrum.Length);
            Assert.Equal(50, Array.IndexOf(spectrum, spectrum.Max()));
            Assert.Equal(0.5, spectrum[50], 6);
        }

        /// <summary>
        /// A measurement point with two stored readings, in a schema the program's DbSetup builds
        /// (PostgreSQL: ULTRAWAVE_PGHOST/PORT/USER/PASSWORD, by default 127.0.0.1:5432 as
        /// postgres/postgres): the matrix shows a row for each reading, newest first.
        /// </summary>
        [Fact]
        public void ReadingsMatrix_PointWithReadings_ShowsThem()
        {
            DBConnection connection = new DBConnection();
            connection.Provider = "PostGreSQL";
            connection.ServerHost = Setting("ULTRAWAVE_PGHOST", "127.0.0.1");
            connection.ServerPort = Setting("ULTRAWAVE_PGPORT", "5432");
            connection.UserName = Setting("ULTRAWAVE_PGUSER", "postgres");
            connection.Password = Setting("ULTRAWAVE_PGPASSWORD", "postgres");
            connection.Database = "postgres";
            connection.Schema = "uwgraphs_" + Guid.NewGuid().ToString("N");
            DBConnection.m_SslMode = SslMode.Disable;
            BLShared.CurrentCulture = new CultureInfo("en-US");
            BLShared.PCCulture = new CultureInfo("en-US");
            string admin = string.Format("Host={0};Port={1};Username={2};Password={3};Database=postgres;SslMode=Disable",
                connection.ServerHost, connection.ServerPort, connection.UserName, connection.Password);

            using (NpgsqlConnection db = new NpgsqlConnection(admin))
            {
                db.Open();
                Execute(db, "CREATE SCHEMA " + connection.Schema + ";");
                try
                {
                    DAShared.CurrentSchema = connection.Schema;
                    DAShared.CreateDatabase(connection);
                    Assert.True(new DbSetupDataAccess().CreateDatabaseObjects());
                    // The sensor catalogue and default settings the setup loads (Resources/Sensors.xml,
                    // SystemConfig.xml) are empty here: the test adds one sensor, with an id below 100
                    // as the version steps expect, and below the default database setting.
                    SensorGroup group = new SensorGroup();
                    group.SensorGroupName = "RPM";
                    group.SensorGroupUnit = "rpm";
                    group.SensorGroupType = SensorBusinessLogic.SensorGroups.RPM;
                    SensorBusinessLogic sensors = new SensorBusinessLogic();
                    Assert.True(sensors.SaveSensorsWithGroups(new List<SensorGroup> { group }));
                    Execute(db, "insert into " + connection.Schema + ".tbl_mast_sensors (sen_id, st_id, sen_name, soft_id, hard_id) select 1, st_id, @name, @soft, @soft from " +
                        connection.Schema + ".tbl_mast_sensortypes where st_key=@key;", "name", "Tacho", "soft", "0x0A01", "key", (int)SensorBusinessLogic.SensorGroups.RPM);
                    BLShared.CurrentVersion = BLShared.UASVersions.Initial;
                    Assert.True(DbSetupBusinessLogic.NewVersionUpdates());

                    NodeBusinessLogic nodes = new NodeBusinessLogic();
                    Assert.True(nodes.SaveDatabase("Plant", null));
                    DatabaseNode database = nodes.RetrieveDatabase("Plant");
                    int area = nodes.SaveTreeNode(database.NodeID.Value, "Pump", string.Empty, new List<SysImage>(), null).Value;
                    Sensor sensor = sensors.RetrieveSensor("0x0A01");
                    MeasurementNode point = nodes.SaveAndRetrieveCategory("Bearing", area, sensor.SoftID, null, null, null, null, null, null, null, null);
                    MeasurementBusinessLogic readings = new MeasurementBusinessLogic(point);
                    Assert.True(readings.SaveMeasurement(Reading(point, sensor, new DateTime(2024, 3, 1), 1475.5)));
                    Assert.True(readings.SaveMeasurement(Reading(point, sensor, new DateTime(2024, 3, 8), 1480)));

                    Execute(db, "insert into " + connection.Schema + ".tbl_mast_sysconfig (config_id, config_type, config_key, config_value) select coalesce(max(config_id), 0) + 1, @type, @key, @value from " +
                        connection.Schema + ".tbl_mast_sysconfig;", "type", (int)SysConfigBusinessLogic.SysConfigTypes.Default_Settings,
                        "key", (int)SysConfigBusinessLogic.DefaultSettings.DatabaseID, "value", database.NodeID.ToString());
                    new SysConfigBusinessLogic().ClearCache();
                    Assert.True(nodes.ReloadDefaultDatabase(true));
                    MeasurementBusinessLogic.RefershMeasurementViews();

                    MatrixPanel matrix = new MatrixPanel();
                    matrix.LoadMatrix(nodes.RetrieveAllCategories(area, true));

                    DataGridView grid = matrix.Controls.OfType<DataGridView>().Single();
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal("Bearing", grid.Rows[0].Cells[0].Value);
                    Assert.Contains("1480", (string)grid.Rows[0].Cells[1].Value);
                    Assert.Contains("1475.5", (string)grid.Rows[1].Cells[1].Value);
                }
                finally
                {
                    Execute(db, "DROP SCHEMA " + connection.Schema + " CASCADE;");
                }
            }
        }

        private static RPMMeasurement Reading(MeasurementNode point, Sensor sensor, DateTime measured, double rpm)
        {
            RPMMeasurement reading = new RPMMeasurement();
            reading.CategoryID = point.NodeID;
            reading.Sensor = sensor;
            reading.Operator = new OperatorBusinessLogic().RetrieveDefaultOperator();
            reading.MeasuredDateTime = measured;
            reading.MeasuredPrimeValue = rpm;
            return reading;
        }

        private static string Setting(string name, string fallback)
        {
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        /// <summary>
        /// Runs sql with the values given as name, value pairs.
        /// </summary>
        private static void Execute(NpgsqlConnection db, string sql, params object[] parameters)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, db))
            {
                for (int i = 0; i < parameters.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
