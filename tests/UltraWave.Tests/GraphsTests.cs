using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.MatrixPanel;
using UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;
using Xunit;
using ZedGraph;

namespace UltraWave.Tests
{
    [Collection(ProgramDatabase.Collection)]
    public class GraphsTests
    {
        private readonly ProgramDatabase m_Db;

        public GraphsTests(ProgramDatabase db)
        {
            m_Db = db;
        }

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
        /// The velocity spectrum of an accelerometer: a 512-bin spectrum of 1024 samples a second (one bin per Hz)
        /// with acceleration 1 at bin 50 is plotted at 50 Hz with 9806.7 / (2π·50) times its RMS value.
        /// </summary>
        [Fact]
        public void VelocitySpectrum_IsIntegratedAtThePlottedFrequency()
        {
            FrequencyDomainPanel panel = new FrequencyDomainPanel(null);
            MeasurementNode point = new MeasurementNode();
            point.CategoryDetail = new CategoryDetail();
            point.CategoryDetail.CategorySensor = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Accelerometer_Extended);
            BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(FrequencyDomainPanel).GetField("m_dynamicMeasurementNode", field).SetValue(panel, point);
            panel.samplerate = 1024;
            panel.length = 512;
            double[] spectrum = new double[512];
            spectrum[50] = 1.0;

            typeof(FrequencyDomainPanel).GetMethod("PostFFT", field).Invoke(panel, new object[] { spectrum, "", "", "", "", "", FrequencyDomainPanel.SpecialFFTFunction.VibrationVelocity });

            System.Collections.Generic.List<float> x = (System.Collections.Generic.List<float>)typeof(FrequencyDomainPanel).GetField("MyXData", field).GetValue(panel);
            System.Collections.Generic.List<float> y = (System.Collections.Generic.List<float>)typeof(FrequencyDomainPanel).GetField("MyYData", field).GetValue(panel);
            Assert.Equal(50, x[50], 3);
            Assert.Equal(9806.7 / (2 * Math.PI * 50) * Math.Sqrt(2) / 2, y[50], 2);
        }

        /// <summary>
        /// An overlay spectrum of a manual 16-bit recording whose signal reaches full scale (-32768): all its bins come out.
        /// </summary>
        [Fact]
        public void OverlaySpectrum_ManualRecordingAtFullScale_IsBuilt()
        {
            OverlayFrequencyDomainPanel panel = new OverlayFrequencyDomainPanel(null);
            MeasurementNode point = new MeasurementNode();
            point.CategoryDetail = new CategoryDetail();
            point.CategoryDetail.CategorySensor = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Accelerometer_Extended);
            System.IO.MemoryStream wave = new System.IO.MemoryStream();
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(wave);
            writer.Write(new byte[44]);
            for (int i = 0; i < 64; i++)
                writer.Write(i % 2 == 0 ? short.MinValue : short.MaxValue);
            wave.Position = 22; writer.Write((short)1);   // mono
            wave.Position = 24; writer.Write(1024);       // samples a second
            wave.Position = 34; writer.Write((short)16);  // bits a sample
            var xData = new System.Collections.Generic.List<System.Collections.Generic.List<float>>();
            var yData = new System.Collections.Generic.List<System.Collections.Generic.List<float>>();
            object[] arguments = { wave, xData, yData, point, 0, 64, null, true, "", "", "", "", FrequencyDomainPanel.SpecialFFTFunction.Acceleration };

            typeof(OverlayFrequencyDomainPanel).GetMethod("GenerateFFT", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, arguments);

            yData = (System.Collections.Generic.List<System.Collections.Generic.List<float>>)arguments[2];
            Assert.Single(yData);
            Assert.Equal(32, yData[0].Count);
        }

        /// <summary>
        /// An even-length record whose sine lies in the spectrum's last bin (511 Hz of 1024 samples a second):
        /// that bin holds the sine's amplitude like any other.
        /// </summary>
        [Fact]
        public void FftOfASineInTheLastBin_ShowsItsAmplitude()
        {
            double[] sine = Enumerable.Range(0, 1024).Select(i => 0.5 * Math.Sin(2 * Math.PI * 511 * i / 1024.0)).ToArray();
            MethodInfo fft = typeof(FFTMeasurement).GetMethod("FftC2C", BindingFlags.NonPublic | BindingFlags.Static);

            double[] spectrum = (double[])fft.Invoke(null, new object[] { sine, true });

            Assert.Equal(0.5, spectrum[511], 6);
        }

        /// <summary>
        /// A time signal at a rate FLAC does not take (256000 samples a second) whose samples are rewritten, as
        /// saving a blanked time graph does: the wave data then kept for the database holds the new samples.
        /// </summary>
        [Fact]
        public void ModifiedTimeSignal_AtANonFlacRate_KeepsTheNewSamples()
        {
            short[] recorded = { 100, -200, 300, -400 };
            byte[] data = new byte[recorded.Length * 2];
            Buffer.BlockCopy(recorded, 0, data, 0, data.Length);
            WaveFile wave = new WaveFile(data, 16, 256000, 1, false);

            wave.ModifyWaveFileStream(new float[] { 100, 0, 0, -400 }, false, true, null);

            short[] kept = new short[wave.WaveFileData.Length / 2];
            Buffer.BlockCopy(wave.WaveFileData, 0, kept, 0, wave.WaveFileData.Length);
            Assert.Equal(new short[] { 100, 0, 0, -400 }, kept);
        }

        /// <summary>
        /// A measurement point with two stored readings, on a factory RPM sensor in a database of its own made the
        /// default for the while: the matrix shows a row for each reading, newest first, each text in full.
        /// </summary>
        [Fact]
        public void ReadingsMatrix_PointWithReadings_ShowsThem()
        {
            BLShared.CurrentCulture = new CultureInfo("en-US");
            BLShared.PCCulture = new CultureInfo("en-US");
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            int database = m_Db.Database("Graphs");
            int area = m_Db.NewArea("Pump", database);
            Sensor sensor = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.RPM);
            MeasurementNode point = nodes.SaveAndRetrieveCategory("Bearing", area, sensor.SoftID, null, null, null, null, null, null, null, null);
            MeasurementBusinessLogic readings = new MeasurementBusinessLogic(point);
            Assert.True(readings.SaveMeasurement(Reading(point, sensor, new DateTime(2024, 3, 1), 1475.5)));
            Assert.True(readings.SaveMeasurement(Reading(point, sensor, new DateTime(2024, 3, 8), 1480)));
            // The matrix reads the points of the default database.
            Assert.True(nodes.SetDefaultDatabase(database, m_Db.Schema));
            try
            {
                MeasurementBusinessLogic.RefershMeasurementViews();

                MatrixPanel matrix = new MatrixPanel();
                matrix.Size = new System.Drawing.Size(450, 250); // about its tile's size
                matrix.LoadMatrix(nodes.RetrieveAllCategories(area, true));

                DataGridView grid = matrix.Controls.OfType<DataGridView>().Single();
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("Bearing", grid.Rows[0].Cells[0].Value);
                Assert.Contains("1480", (string)grid.Rows[0].Cells[1].Value);
                Assert.Contains("1475.5", (string)grid.Rows[1].Cells[1].Value);
                // Each text fits its cell.
                foreach (DataGridViewCell cell in grid.Rows.Cast<DataGridViewRow>().SelectMany(row => row.Cells.Cast<DataGridViewCell>()))
                    Assert.True(TextRenderer.MeasureText((string)cell.FormattedValue, cell.InheritedStyle.Font).Width <= cell.Size.Width, (string)cell.FormattedValue);
            }
            finally
            {
                Assert.True(nodes.SetDefaultDatabase(m_Db.DatabaseID, m_Db.Schema));
            }
        }

        /// <summary>
        /// Two curves of one pane on the same Y axis (same key, as the static trend gives curves of one unit when
        /// synchronised): removing one leaves the other on that axis.
        /// </summary>
        [Fact]
        public void Graph_RemoveOneOfTwoCurvesOnAnAxis_KeepsTheAxisForTheOther()
        {
            UltraWave_Suite.Graph.Graph graph = new UltraWave_Suite.Graph.Graph();
            UltraWave_Suite.Graph.Graph.AxisFormat x = new UltraWave_Suite.Graph.Graph.AxisFormat { Key = "X", Type = AxisType.Date };
            UltraWave_Suite.Graph.Graph.AxisFormat y = new UltraWave_Suite.Graph.Graph.AxisFormat { Key = "dB-P1" };
            PointPairList points = new PointPairList(new double[] { 1, 2 }, new double[] { 10, 20 });
            graph.AddCurve("P1", "USRMS", points, x, y, SymbolType.None, System.Drawing.Color.Red, 1, System.Drawing.Drawing2D.DashStyle.Solid);
            graph.AddCurve("P1", "USPeak", points, x, y, SymbolType.None, System.Drawing.Color.Blue, 1, System.Drawing.Drawing2D.DashStyle.Solid);

            Assert.True(graph.RemoveCurve("P1", "USRMS"));

            GraphPane pane = graph.p_ZedGraphControl.MasterPane.PaneList.Single();
            CurveItem left = pane.CurveList.Single();
            Assert.Equal("USPeak", left.Tag);
            Assert.Single(pane.YAxisList);
            Assert.Equal("dB-P1", pane.YAxisList[left.YAxisIndex].Tag);
        }

        /// <summary>
        /// The static trend of an ultrasound point with a greasing of 4 shots, by a gun giving 1.5 g a half stroke:
        /// its grease quantity is 6 g.
        /// </summary>
        [Fact]
        public void StaticTrendData_GreasingWithAFractionalGun_GivesShotsTimesAmount()
        {
            BLShared.CurrentCulture = new CultureInfo("en-US");
            BLShared.PCCulture = new CultureInfo("en-US");
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            int area = m_Db.NewArea("Greased", m_Db.Database("Graphs"));
            Sensor sensor = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Ultrasound_Basic);
            MeasurementNode point = nodes.SaveAndRetrieveCategory("Bearing", area, sensor.SoftID, null, null, null, null, null, null, null, null);
            int? gun = new UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic().SaveGreaseGun(new UltraWave_Suite.GreaseGun.GreaseGun(null, "G15", 9, 1.5));
            UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic.RefreshGreaseGunListCache();
            m_Db.Scalar("INSERT INTO {schema}.tbl_tran_measur_ultrabasic (node_id, mes_flag, mes_softid, mes_rms, mes_datetime, mes_op_id, mes_nb_grease_shot, mes_greasegun_id) " +
                        "VALUES (@p0, 0, @p1, 20, '2024-03-01 10:00', @p2, 4, @p3);",
                        point.NodeID.Value, sensor.SoftID, new OperatorBusinessLogic().RetrieveDefaultOperator().OperatorID.Value, gun.Value);

            DataTable trend = new UltraWave_Suite.Basic_Trending.StatTrendDataAccess().GetGraphLayerData(SensorBusinessLogic.SensorGroups.Ultrasound_Basic,
                point.NodeID.Value, UltraWave_Suite.MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.All, "");

            Assert.Equal(6.0, (double)trend.Rows.Cast<DataRow>().Single()[UltraWave_Suite.Basic_Trending.StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()]);
        }

        /// <summary>
        /// A spectrum's deltaF box left holding only "." (a gap not yet typed): the box is focused again without an error.
        /// </summary>
        [Fact]
        public void DeltaFBoxLeftWithADot_IsFocusedAgain()
        {
            FrequencyDomainPanel panel = new FrequencyDomainPanel(null);
            BindingFlags member = BindingFlags.NonPublic | BindingFlags.Instance;
            TextBox box = (TextBox)typeof(FrequencyDomainPanel).GetField("textBox_deltaCursor_deltaF_value", member).GetValue(panel);
            box.Text = ".";

            typeof(FrequencyDomainPanel).GetMethod("textBox_deltaCursor_deltaF_value_Leave", member).Invoke(panel, new object[] { box, EventArgs.Empty });
            Exception error = Record.Exception(() => typeof(FrequencyDomainPanel).GetMethod("textBox_deltaCursor_deltaF_value_Enter", member).Invoke(panel, new object[] { box, EventArgs.Empty }));

            Assert.Null(error);
        }

        /// <summary>
        /// A static trend layer whose colour was chosen in the settings as an unnamed colour (stored by Color.Name
        /// as ARGB hex, "ff336699") is drawn in that colour, not transparent.
        /// </summary>
        [Fact]
        public void StaticTrendLayer_WithAnUnnamedStoredColour_IsDrawnInThatColour()
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            int area = m_Db.NewArea("Coloured", m_Db.Database("Graphs"));
            Sensor sensor = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Ultrasound_Basic);
            MeasurementNode point = nodes.SaveAndRetrieveCategory("Bearing", area, sensor.SoftID, null, null, null, null, null, null, null, null);
            var trend = new UltraWave_Suite.CustomUIControls.StaticTrendPanel.StaticTrendBusinessLogic(point);
            var curve = new UltraWave_Suite.CustomUIControls.StaticTrendPanel.Curve(UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.USRMS);
            var settings = new System.Collections.Generic.List<UltraWave_Suite.SystemConfig.SysConfig> {
                new UltraWave_Suite.SystemConfig.SysConfig(UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph,
                    UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisLineColor, System.Drawing.Color.FromArgb(0x33, 0x66, 0x99).Name) };

            trend.GetType().GetMethod("AddMainUSRMSLayer", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(trend, new object[] { curve, "P", new DataTable(), true, settings });

            Assert.Equal(System.Drawing.Color.FromArgb(0x33, 0x66, 0x99).ToArgb(), curve.LineColor.ToArgb());
        }

        /// <summary>
        /// The legend of a LubeSense point showing its five axes (RMS, max RMS, peak, crest factor, grease
        /// quantity), each in a colour of its own: every row's line is in the picture and nothing runs off its bottom.
        /// </summary>
        [Fact]
        public void Legend_OfAPointShowingFiveAxes_DrawsEveryRowInThePicture()
        {
            BLShared.CurrentUICulture = new CultureInfo("en-US");
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            int area = m_Db.NewArea("Legend", m_Db.Database("Graphs"));
            MeasurementNode point = nodes.SaveAndRetrieveCategory("Bearing", area, LubeSenseSensor().SoftID, null, null, null, null, null, null, null, null);
            var main = UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph;
            var settings = new System.Collections.Generic.List<UltraWave_Suite.SystemConfig.SysConfig>();
            var axes = new System.Collections.Generic.Dictionary<string, System.Drawing.Color> {
                { "LubeSenseRMS", System.Drawing.Color.Red }, { "LubeSenseMaxRMS", System.Drawing.Color.Lime },
                { "LubeSenseRealPeak", System.Drawing.Color.Blue }, { "LubeSenseCrestFac", System.Drawing.Color.Magenta },
                { "LubeSenseGreaseQty", System.Drawing.Color.Cyan } };
            foreach (var axis in axes)
            {
                settings.Add(new UltraWave_Suite.SystemConfig.SysConfig(main, Setting("Show" + axis.Key + "Axis"), "1"));
                settings.Add(new UltraWave_Suite.SystemConfig.SysConfig(main, Setting(axis.Key + "AxisLineColor"), axis.Value.Name));
                settings.Add(new UltraWave_Suite.SystemConfig.SysConfig(main, Setting(axis.Key + "AxisStyle"), "0"));
            }
            var legend = new UltraWave_Suite.Basic_Trending.frmLegends(point, new System.Collections.Generic.List<MeasurementNode>(), settings, null, null, null);
            BindingFlags member = BindingFlags.NonPublic | BindingFlags.Instance;

            WithTheMainTree(() => typeof(UltraWave_Suite.Basic_Trending.frmLegends).GetMethod("frmLegends_Load", member).Invoke(legend, new object[] { legend, EventArgs.Empty }));

            System.Drawing.Bitmap picture = (System.Drawing.Bitmap)typeof(UltraWave_Suite.Basic_Trending.frmLegends).GetField("bmp", member).GetValue(legend);
            var drawn = new System.Collections.Generic.HashSet<int>();
            for (int y = 0; y < picture.Height; y++)
                for (int x = 0; x < picture.Width; x++)
                    drawn.Add(picture.GetPixel(x, y).ToArgb());
            foreach (var axis in axes)
                Assert.True(drawn.Contains(axis.Value.ToArgb()), axis.Key);
            for (int x = 0; x < picture.Width; x++)
                Assert.Equal(System.Drawing.Color.White.ToArgb(), picture.GetPixel(x, picture.Height - 1).ToArgb());
        }

        /// <summary>
        /// The CSV export of a LubeSense point shown alone, with one reading that has all five measures (RMS, max RMS,
        /// peak, crest factor, grease quantity): the reading's line holds each of them.
        /// </summary>
        [Fact]
        public void StaticTrendExport_LubeSensePointAlone_KeepsEveryMeasure()
        {
            Sensor sensor = LubeSenseSensor();
            MeasurementNode point = new NodeBusinessLogic().SaveAndRetrieveCategory("Bearing", m_Db.NewArea("LubeExport", m_Db.Database("Graphs")), sensor.SoftID, null, null, null, null, null, null, null, null);
            int? gun = new UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic().SaveGreaseGun(new UltraWave_Suite.GreaseGun.GreaseGun(null, "G2", 9, 2));
            UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic.RefreshGreaseGunListCache();
            m_Db.Scalar("INSERT INTO {schema}.tbl_tran_measur_ultrabasic (node_id, mes_flag, mes_softid, mes_rms, mes_peak, mes_realpeak, mes_datetime, mes_op_id, mes_nb_grease_shot, mes_greasegun_id) " +
                        "VALUES (@p0, 0, @p1, 20, 25, 30, '2024-03-01 10:00', @p2, 7, @p3);",
                        point.NodeID.Value, sensor.SoftID, new OperatorBusinessLogic().RetrieveDefaultOperator().OperatorID.Value, gun.Value);

            AssertStaticTrendExportKeepsEveryMeasure(point, SensorBusinessLogic.SensorGroups.Ultrasound_Basic, 5);
        }

        /// <summary>
        /// The CSV export of an accelerometer point shown alone, with one reading that has all four measures
        /// (acceleration RMS, peak acceleration, crest factor, velocity RMS): the reading's line holds each of them.
        /// </summary>
        [Fact]
        public void StaticTrendExport_VibrationPointAlone_KeepsEveryMeasure()
        {
            Sensor sensor = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Accelerometer_Basic);
            MeasurementNode point = new NodeBusinessLogic().SaveAndRetrieveCategory("Bearing", m_Db.NewArea("VibExport", m_Db.Database("Graphs")), sensor.SoftID, null, null, null, null, null, null, null, null);
            m_Db.Scalar("INSERT INTO {schema}.tbl_tran_measur_accelerobasic (node_id, mes_flag, mes_softid, mes_rms, mes_realpeak, mes_speed, mes_datetime, mes_op_id) " +
                        "VALUES (@p0, 0, @p1, 4, 12, 5, '2024-03-01 10:00', @p2);",
                        point.NodeID.Value, sensor.SoftID, new OperatorBusinessLogic().RetrieveDefaultOperator().OperatorID.Value);

            AssertStaticTrendExportKeepsEveryMeasure(point, SensorBusinessLogic.SensorGroups.Accelerometer_Basic, 4);
        }

        /// <summary>
        /// The CSV export of an ultrasound point shown alone, with one reading that has all four measures (RMS, max RMS,
        /// peak, crest factor): the reading's line holds each of them.
        /// </summary>
        [Fact]
        public void StaticTrendExport_UltrasoundPointAlone_KeepsEveryMeasure()
        {
            Sensor sensor = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Ultrasound_Basic);
            MeasurementNode point = new NodeBusinessLogic().SaveAndRetrieveCategory("Bearing", m_Db.NewArea("USExport", m_Db.Database("Graphs")), sensor.SoftID, null, null, null, null, null, null, null, null);
            m_Db.Scalar("INSERT INTO {schema}.tbl_tran_measur_ultrabasic (node_id, mes_flag, mes_softid, mes_rms, mes_peak, mes_realpeak, mes_datetime, mes_op_id) " +
                        "VALUES (@p0, 0, @p1, 20, 25, 30, '2024-03-01 10:00', @p2);",
                        point.NodeID.Value, sensor.SoftID, new OperatorBusinessLogic().RetrieveDefaultOperator().OperatorID.Value);

            AssertStaticTrendExportKeepsEveryMeasure(point, SensorBusinessLogic.SensorGroups.Ultrasound_Basic, 4);
        }

        /// <summary>
        /// Builds the static trend window of the point as the program opens it, draws its graph and writes its CSV
        /// export: the first line holds every measure of the point's single reading.
        /// </summary>
        private void AssertStaticTrendExportKeepsEveryMeasure(MeasurementNode point, SensorBusinessLogic.SensorGroups group, int measures)
        {
            BLShared.CurrentCulture = new CultureInfo("en-US");
            BLShared.PCCulture = new CultureInfo("en-US");
            BLShared.CurrentUICulture = new CultureInfo("en-US");
            DataRow reading = new UltraWave_Suite.Basic_Trending.StatTrendDataAccess().GetGraphLayerData(group,
                point.NodeID.Value, UltraWave_Suite.MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.All, "").Rows.Cast<DataRow>().Single();
            // Every axis of the main graph ticked in the trend's settings.
            var manager = new UltraWave_Suite.Basic_Trending.StatTrendBusinessLogic(point.NodeID.Value);
            foreach (UltraWave_Suite.SystemConfig.SysConfig setting in manager.GraphSettings)
                if (((UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings)setting.SysConfigSettingID.Value).ToString().EndsWith("Axis"))
                    setting.ConfigValue = "1";
            var form = new UltraWave_Suite.Basic_Trending.frmStaticTrending(manager);
            BindingFlags member = BindingFlags.NonPublic | BindingFlags.Instance;
            WithTheMainTree(() => Assert.True((bool)typeof(UltraWave_Suite.Basic_Trending.frmStaticTrending).GetMethod("CreateGraph", member).Invoke(form, new object[] { false })));
            System.IO.MemoryStream file = new System.IO.MemoryStream();
            System.IO.StreamWriter writer = new System.IO.StreamWriter(file);
            typeof(UltraWave_Suite.Basic_Trending.frmStaticTrending).GetField("m_CSVWriter", member).SetValue(form, writer);

            typeof(UltraWave_Suite.Basic_Trending.frmStaticTrending).GetMethod("WriteToCSV_CurveCombined", member).Invoke(form, null);

            writer.Flush();
            string[] fields = new System.IO.StreamReader(new System.IO.MemoryStream(file.ToArray())).ReadLine().Split(new[] { CultureInfo.CurrentCulture.TextInfo.ListSeparator }, StringSplitOptions.None);
            var values = reading.Table.Columns.Cast<DataColumn>().Where(column => column.ColumnName != UltraWave_Suite.Basic_Trending.StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()).ToList();
            Assert.Equal(measures, values.Select(column => reading[column]).Distinct().Count());
            foreach (DataColumn column in values)
                Assert.True(fields.Contains(Convert.ToString(reading[column], CultureInfo.CurrentCulture)), column.ColumnName + " " + reading[column] + " not in " + string.Join("|", fields));
        }

        /// <summary>
        /// Runs action with a main window's tree in place, as the program has one whenever a trend is open; the tree
        /// that was there before is put back.
        /// </summary>
        private static void WithTheMainTree(Action action)
        {
            Infragistics.Win.UltraWinTree.UltraTree before = BLShared.GetRefutMaintTree();
            Infragistics.Win.UltraWinTree.UltraTree tree = before ?? new Infragistics.Win.UltraWinTree.UltraTree();
            BLShared.SetRefutMainTree(ref tree);
            try
            {
                action();
            }
            finally
            {
                BLShared.SetRefutMainTree(ref before);
            }
        }

        private Sensor LubeSenseSensor()
        {
            SensorBusinessLogic sensors = new SensorBusinessLogic();
            return sensors.RetrieveAllSensorsInSensorGroup(sensors.RetrieveSensorGroup(SensorBusinessLogic.SensorGroups.Ultrasound_Basic).SensorGroupID.Value).First(sensor => sensor.IsLubeSense);
        }

        private static UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings Setting(string name)
        {
            return (UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings)Enum.Parse(typeof(UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings), name);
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
    }
}
