using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Wav2Flac;
using UltraWave_Suite.Properties;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinExplorerBar;

namespace UltraWave_Suite
{
    public partial class MainForm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinTree.Override _Override5 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand bandSerializerBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MeasureViewList", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn263 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn242 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn243 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BasicFullHumidityViewList");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn244 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BasicFullMeasureViewList");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn245 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ExtMeasureViewList");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn246 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BasicFullAcceleroViewList");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn247 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AcceleroDynamicMeasureViewList");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn248 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MFLFullViewList");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn249 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TemperatureFullViewList");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn264 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LubeStaticFullMeasureViewList");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn250 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RPMFullViewList");
            Infragistics.Win.UltraWinGrid.UltraGridBand bandSerializerBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BasicFullHumidityViewList", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn215 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn216 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn217 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn218 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn219 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn220 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DewPointValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn221 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredRelativeHumidityValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn236 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn237 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn238 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn239 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn240 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn241 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn293 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn268 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn269 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn270 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
            Infragistics.Win.UltraWinGrid.UltraGridBand bandSerializerBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BasicFullMeasureViewList", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn222 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn223 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn224 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn225 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn226 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn227 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPeak");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn228 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredRealPeak");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn229 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CrestFactor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn230 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn231 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn232 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn233 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn234 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn235 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn252 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn253 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sensitivity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn254 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn255 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn256 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResonantFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn257 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MixerFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn258 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Recordtime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn259 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
            Infragistics.Win.UltraWinGrid.UltraGridBand cBand37 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ExtMeasureViewList", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn cColumn809 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cColumn810 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn260 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WaveFileName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn261 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SampleRate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn262 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NoOfSamples");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cColumn811 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BitsPerSample");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn295 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn296 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn297 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn298 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn299 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cColumn812 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPeak");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cColumn813 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredRealPeak");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn300 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CrestFactor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn301 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn302 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn303 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn304 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sensitivity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn305 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn306 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn307 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResonantFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn308 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MixerFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn309 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LengthInSeconds");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn310 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
            Infragistics.Win.UltraWinGrid.UltraGridBand bandSerializerBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BasicFullAcceleroViewList", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn375 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn376 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn377 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn378 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn379 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn380 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredRealPeak");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn381 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CrestFactor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn382 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Speed");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn383 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn384 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn385 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn386 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn387 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn388 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn389 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn390 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sensitivity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn391 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn392 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn393 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResonantFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn394 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MixerFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn395 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Recordtime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn396 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
            Infragistics.Win.UltraWinGrid.UltraGridBand bandSerializerBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("AcceleroDynamicMeasureViewList", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn397 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn398 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn399 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WaveFileName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn400 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SampleRate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn401 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NoOfSamples");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn402 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BitsPerSample");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn403 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn404 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn405 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn406 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn407 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn408 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredRealPeak");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn409 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Speed");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn410 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CrestFactor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn411 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn412 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn413 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn414 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sensitivity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn415 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn416 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn417 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResonantFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn418 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MixerFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn419 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LengthInSeconds");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn420 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
            Infragistics.Win.UltraWinGrid.UltraGridBand bandSerializerBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MFLFullViewList", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn421 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn422 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn423 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn424 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn425 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn426 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn427 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn428 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn429 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn430 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn431 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn432 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn433 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn434 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn435 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
            Infragistics.Win.UltraWinGrid.UltraGridBand bandSerializerBand7 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TemperatureFullViewList", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn321 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn322 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn323 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn324 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Emissivity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn325 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn326 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn327 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn328 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn329 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn330 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn331 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn332 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn333 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn334 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
            Infragistics.Win.UltraWinGrid.UltraGridBand bandSerializerBand8 = new Infragistics.Win.UltraWinGrid.UltraGridBand("LubeStaticFullMeasureViewList", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn335 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn336 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn337 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn338 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn339 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn340 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPeak");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn341 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredRealPeak");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn342 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CrestFactor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn343 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LubeAlarmIcon");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn344 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LubeAlarmLevelName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn345 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GreaseType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn346 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NbGreaseShot");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn347 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GreaseQty");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn348 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn349 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn350 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn351 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn352 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn353 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn354 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn355 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sensitivity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn356 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn357 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn358 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResonantFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn359 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MixerFrequency");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn360 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Recordtime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn361 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
            Infragistics.Win.UltraWinGrid.UltraGridBand bandSerializerBand9 = new Infragistics.Win.UltraWinGrid.UltraGridBand("RPMFullViewList", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn362 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn363 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn364 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn365 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn366 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn367 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn368 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn369 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn370 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn371 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn372 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn373 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn374 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion201 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion202 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion203 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion204 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion205 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion206 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion207 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion208 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion209 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion210 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(468);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion211 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion212 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion213 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion214 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion215 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion216 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion217 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion218 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion219 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion220 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(464);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion221 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion222 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion223 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion224 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion225 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion226 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion227 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion228 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion229 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion230 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion231 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion232 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion233 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion234 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion235 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion236 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion237 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion238 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion239 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion240 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion241 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion242 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion243 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion244 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion245 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion246 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion247 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion248 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion249 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion250 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion251 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion252 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion253 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion254 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion255 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion256 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion257 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion258 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion259 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion260 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion261 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(0);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion262 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion263 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion264 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion265 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion266 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion267 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion268 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion269 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion270 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion271 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion272 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion273 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion274 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion275 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion276 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion277 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion278 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion279 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion280 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion281 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion282 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion283 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion284 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion285 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion286 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion287 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion288 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion289 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion290 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion291 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion292 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion293 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(334);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion294 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion295 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion296 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion297 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion298 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion299 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion300 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion301 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion302 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _MessageBoxUnpinnedTabAreaTop_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab tab1 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("d0a924e5-0f19-407a-b850-b262849d6128"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("1e5efad8-c314-4c81-9b32-2f448227584c"), new System.Guid("7069106a-15b1-4441-b35d-061981ca38c6"), 0, new System.Guid("d0a924e5-0f19-407a-b850-b262849d6128"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("7069106a-15b1-4441-b35d-061981ca38c6"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("6e43caea-9b0a-4d9c-8e24-4da9135671a5"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("b95f95c2-d402-4e01-92cd-837cd862ca46"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("6e43caea-9b0a-4d9c-8e24-4da9135671a5"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("c8cd2c7b-eeb4-4f52-b204-b5c0e2402e55"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("c639d865-8071-4220-b122-d8f42c39349b"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("c8cd2c7b-eeb4-4f52-b204-b5c0e2402e55"), -1);
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel mPanel0 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel mPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel mPanel12 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            this.utpTree = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utMainTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ugMeasurementList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.utabTopPane = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.pBottomPane = new System.Windows.Forms.Panel();
            this.utBottomPane = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.pDavFilter = new System.Windows.Forms.Panel();
            this.txtDavFilter = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdCloseFilter = new Infragistics.Win.Misc.UltraButton();
            this.ueBottomPaneGroup = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.pNavMaster = new System.Windows.Forms.Panel();
            this.pNavigation = new System.Windows.Forms.Panel();
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.pFullPath = new System.Windows.Forms.Panel();
            this.cntNavigationPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.loadAllPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.moveHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.selectParentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pGotoParent = new System.Windows.Forms.Panel();
            this.cntMeasure = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntMeasureEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cntMeasureDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSysExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.topPaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomPaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightPaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvCreateNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvNewNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTvCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUtilities = new System.Windows.Forms.ToolStripMenuItem();
            this.databseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.restoreDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDefaultSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.basicTrendingGraphToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDatabaseSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDownloadFromGARRALIA340ToPC = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUploadFromPCToGARRALIA340 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpdateFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLicenceSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cntTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntAddNew = new System.Windows.Forms.ToolStripMenuItem();
            this.cntNewTreeNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cntEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cntCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cntCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cntCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.cntPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.cntDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.udmDocManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MainFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.usStateBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.utmMidiManager = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this.cntNavPoint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.desktopAlert = new Infragistics.Win.Misc.UltraDesktopAlert(this.components);
            this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.utpTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utMainTree)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugMeasurementList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utabTopPane)).BeginInit();
            this.utabTopPane.SuspendLayout();
            this.pBottomPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utBottomPane)).BeginInit();
            this.utBottomPane.SuspendLayout();
            this.pDavFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDavFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ueBottomPaneGroup)).BeginInit();
            this.pNavMaster.SuspendLayout();
            this.pNavigation.SuspendLayout();
            this.cntNavigationPanel.SuspendLayout();
            this.cntMeasure.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.cntTreeView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udmDocManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usStateBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMidiManager)).BeginInit();
            this.cntNavPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.desktopAlert)).BeginInit();
            this.windowDockingArea10.SuspendLayout();
            this.dockableWindow6.SuspendLayout();
            this.windowDockingArea9.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.windowDockingArea6.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.SuspendLayout();
            // 
            // utpTree
            // 
            this.utpTree.Controls.Add(this.utMainTree);
            resources.ApplyResources(this.utpTree, "utpTree");
            this.utpTree.Name = "utpTree";
            // 
            // utMainTree
            // 
            this.utMainTree.AllowDrop = true;
            resources.ApplyResources(this.utMainTree, "utMainTree");
            this.utMainTree.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
            this.utMainTree.HideSelection = false;
            this.utMainTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.utMainTree.Name = "utMainTree";
            this.utMainTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.utMainTree.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Solid;
            _Override5.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.utMainTree.Override = _Override5;
            this.utMainTree.UpdateMode = Infragistics.Win.UltraWinTree.UpdateMode.OnActiveNodeChange;
            this.utMainTree.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utMainTree_AfterCollapse);
            this.utMainTree.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utMainTree_AfterExpand);
            this.utMainTree.SelectionDragStart += new System.EventHandler(this.utMainTree_SelectionDragStart);
            this.utMainTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.utMainTree_DragDrop);
            this.utMainTree.DragOver += new System.Windows.Forms.DragEventHandler(this.utMainTree_DragOver);
            this.utMainTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.utMainTree_KeyDown);
            this.utMainTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.utMainTree_KeyUp);
            this.utMainTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.utMainTree_MouseClick);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ugMeasurementList);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // ugMeasurementList
            // 
            appearance49.BackColor = System.Drawing.SystemColors.Window;
            appearance49.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugMeasurementList.DisplayLayout.Appearance = appearance49;
            this.ugMeasurementList.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            bandSerializerBand1.ColHeadersVisible = false;
            ultraGridColumn263.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn263.Header.VisiblePosition = 0;
            ultraGridColumn263.Hidden = true;
            ultraGridColumn263.Width = 176;
            ultraGridColumn242.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn242.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn242.Header.VisiblePosition = 1;
            ultraGridColumn242.Width = 413;
            ultraGridColumn243.Header.VisiblePosition = 2;
            ultraGridColumn244.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn244.Header.VisiblePosition = 3;
            ultraGridColumn245.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn245.Header.VisiblePosition = 4;
            ultraGridColumn246.Header.VisiblePosition = 5;
            ultraGridColumn247.Header.VisiblePosition = 6;
            ultraGridColumn248.Header.VisiblePosition = 8;
            ultraGridColumn249.Header.VisiblePosition = 9;
            ultraGridColumn264.Header.VisiblePosition = 10;
            ultraGridColumn250.Header.VisiblePosition = 7;
            bandSerializerBand1.Columns.AddRange(new object[] {
            ultraGridColumn263,
            ultraGridColumn242,
            ultraGridColumn243,
            ultraGridColumn244,
            ultraGridColumn245,
            ultraGridColumn246,
            ultraGridColumn247,
            ultraGridColumn248,
            ultraGridColumn249,
            ultraGridColumn264,
            ultraGridColumn250});
            bandSerializerBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn215.Header.VisiblePosition = 0;
            ultraGridColumn215.Hidden = true;
            ultraGridColumn215.Width = 14;
            ultraGridColumn216.Header.VisiblePosition = 1;
            ultraGridColumn216.Hidden = true;
            ultraGridColumn216.Width = 14;
            ultraGridColumn217.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn217.Header.VisiblePosition = 2;
            ultraGridColumn217.Width = 48;
            ultraGridColumn218.Header.Caption = resources.GetString("resource.Caption2");
            ultraGridColumn218.Header.VisiblePosition = 3;
            ultraGridColumn218.Width = 21;
            ultraGridColumn219.Header.Caption = resources.GetString("resource.Caption3");
            ultraGridColumn219.Header.VisiblePosition = 5;
            ultraGridColumn219.Width = 25;
            ultraGridColumn220.Header.Caption = resources.GetString("resource.Caption4");
            ultraGridColumn220.Header.VisiblePosition = 6;
            ultraGridColumn220.Width = 25;
            ultraGridColumn221.Header.Caption = resources.GetString("resource.Caption5");
            ultraGridColumn221.Header.VisiblePosition = 4;
            ultraGridColumn221.Width = 25;
            ultraGridColumn236.Header.Caption = resources.GetString("resource.Caption6");
            ultraGridColumn236.Header.VisiblePosition = 7;
            ultraGridColumn236.Width = 25;
            ultraGridColumn237.Header.Caption = resources.GetString("resource.Caption7");
            ultraGridColumn237.Header.VisiblePosition = 8;
            ultraGridColumn237.Width = 25;
            ultraGridColumn238.Header.Caption = resources.GetString("resource.Caption8");
            ultraGridColumn238.Header.VisiblePosition = 9;
            ultraGridColumn238.Width = 25;
            ultraGridColumn239.Header.Caption = resources.GetString("resource.Caption9");
            ultraGridColumn239.Header.VisiblePosition = 10;
            ultraGridColumn239.Width = 25;
            ultraGridColumn240.Header.Caption = resources.GetString("resource.Caption10");
            ultraGridColumn240.Header.VisiblePosition = 11;
            ultraGridColumn240.Width = 25;
            ultraGridColumn241.Header.Caption = resources.GetString("resource.Caption11");
            ultraGridColumn241.Header.VisiblePosition = 12;
            ultraGridColumn241.Width = 25;
            ultraGridColumn293.Header.Caption = resources.GetString("resource.Caption12");
            ultraGridColumn293.Header.VisiblePosition = 13;
            ultraGridColumn293.Width = 25;
            ultraGridColumn268.Header.Caption = resources.GetString("resource.Caption13");
            ultraGridColumn268.Header.VisiblePosition = 14;
            ultraGridColumn268.Width = 25;
            ultraGridColumn269.Header.Caption = resources.GetString("resource.Caption14");
            ultraGridColumn269.Header.VisiblePosition = 15;
            ultraGridColumn269.Width = 25;
            ultraGridColumn270.Header.Caption = resources.GetString("resource.Caption15");
            ultraGridColumn270.Header.VisiblePosition = 16;
            ultraGridColumn270.Width = 25;
            bandSerializerBand2.Columns.AddRange(new object[] {
            ultraGridColumn215,
            ultraGridColumn216,
            ultraGridColumn217,
            ultraGridColumn218,
            ultraGridColumn219,
            ultraGridColumn220,
            ultraGridColumn221,
            ultraGridColumn236,
            ultraGridColumn237,
            ultraGridColumn238,
            ultraGridColumn239,
            ultraGridColumn240,
            ultraGridColumn241,
            ultraGridColumn293,
            ultraGridColumn268,
            ultraGridColumn269,
            ultraGridColumn270});
            bandSerializerBand2.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn222.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn222.Header.VisiblePosition = 0;
            ultraGridColumn222.Hidden = true;
            ultraGridColumn222.Width = 14;
            ultraGridColumn223.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn223.Header.VisiblePosition = 1;
            ultraGridColumn223.Hidden = true;
            ultraGridColumn223.Width = 28;
            ultraGridColumn224.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn224.Header.Caption = resources.GetString("resource.Caption16");
            ultraGridColumn224.Header.VisiblePosition = 2;
            ultraGridColumn224.Width = 39;
            ultraGridColumn225.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn225.Header.Caption = resources.GetString("resource.Caption17");
            ultraGridColumn225.Header.VisiblePosition = 3;
            ultraGridColumn225.Width = 14;
            ultraGridColumn226.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn226.Header.Caption = resources.GetString("resource.Caption18");
            ultraGridColumn226.Header.VisiblePosition = 4;
            ultraGridColumn226.Width = 18;
            ultraGridColumn227.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn227.Header.Caption = resources.GetString("resource.Caption19");
            ultraGridColumn227.Header.VisiblePosition = 5;
            ultraGridColumn227.Width = 19;
            ultraGridColumn228.Header.Caption = resources.GetString("resource.Caption20");
            ultraGridColumn228.Header.VisiblePosition = 6;
            ultraGridColumn228.Width = 19;
            ultraGridColumn229.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn229.Header.Caption = resources.GetString("resource.Caption21");
            ultraGridColumn229.Header.VisiblePosition = 7;
            ultraGridColumn229.Width = 19;
            ultraGridColumn230.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn230.Header.Caption = resources.GetString("resource.Caption22");
            ultraGridColumn230.Header.VisiblePosition = 8;
            ultraGridColumn230.Width = 19;
            ultraGridColumn231.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn231.Header.Caption = resources.GetString("resource.Caption23");
            ultraGridColumn231.Header.VisiblePosition = 9;
            ultraGridColumn231.Width = 19;
            ultraGridColumn232.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn232.Header.Caption = resources.GetString("resource.Caption24");
            ultraGridColumn232.Header.VisiblePosition = 10;
            ultraGridColumn232.Width = 19;
            ultraGridColumn233.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn233.Header.Caption = resources.GetString("resource.Caption25");
            ultraGridColumn233.Header.VisiblePosition = 11;
            ultraGridColumn233.Width = 19;
            ultraGridColumn234.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn234.Header.Caption = resources.GetString("resource.Caption26");
            ultraGridColumn234.Header.VisiblePosition = 12;
            ultraGridColumn234.Width = 19;
            ultraGridColumn235.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn235.Header.Caption = resources.GetString("resource.Caption27");
            ultraGridColumn235.Header.VisiblePosition = 13;
            ultraGridColumn235.Width = 19;
            ultraGridColumn252.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn252.Header.Caption = resources.GetString("resource.Caption28");
            ultraGridColumn252.Header.VisiblePosition = 14;
            ultraGridColumn252.Width = 19;
            ultraGridColumn253.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn253.Header.VisiblePosition = 15;
            ultraGridColumn253.Width = 19;
            ultraGridColumn254.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn254.Header.Caption = resources.GetString("resource.Caption29");
            ultraGridColumn254.Header.VisiblePosition = 16;
            ultraGridColumn254.Width = 19;
            ultraGridColumn255.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn255.Header.Caption = resources.GetString("resource.Caption30");
            ultraGridColumn255.Header.VisiblePosition = 17;
            ultraGridColumn255.Width = 19;
            ultraGridColumn256.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn256.Header.Caption = resources.GetString("resource.Caption31");
            ultraGridColumn256.Header.VisiblePosition = 18;
            ultraGridColumn256.Width = 19;
            ultraGridColumn257.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn257.Header.Caption = resources.GetString("resource.Caption32");
            ultraGridColumn257.Header.VisiblePosition = 19;
            ultraGridColumn257.Width = 19;
            ultraGridColumn258.Header.Caption = resources.GetString("resource.Caption33");
            ultraGridColumn258.Header.VisiblePosition = 20;
            ultraGridColumn258.Width = 19;
            ultraGridColumn259.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn259.Header.Caption = resources.GetString("resource.Caption34");
            ultraGridColumn259.Header.VisiblePosition = 21;
            ultraGridColumn259.Width = 19;
            bandSerializerBand3.Columns.AddRange(new object[] {
            ultraGridColumn222,
            ultraGridColumn223,
            ultraGridColumn224,
            ultraGridColumn225,
            ultraGridColumn226,
            ultraGridColumn227,
            ultraGridColumn228,
            ultraGridColumn229,
            ultraGridColumn230,
            ultraGridColumn231,
            ultraGridColumn232,
            ultraGridColumn233,
            ultraGridColumn234,
            ultraGridColumn235,
            ultraGridColumn252,
            ultraGridColumn253,
            ultraGridColumn254,
            ultraGridColumn255,
            ultraGridColumn256,
            ultraGridColumn257,
            ultraGridColumn258,
            ultraGridColumn259});
            bandSerializerBand3.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            cColumn809.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cColumn809.Header.VisiblePosition = 0;
            cColumn809.Hidden = true;
            cColumn809.Width = 14;
            cColumn810.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cColumn810.Header.VisiblePosition = 1;
            cColumn810.Hidden = true;
            cColumn810.Width = 27;
            ultraGridColumn260.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn260.Header.Caption = resources.GetString("resource.Caption35");
            ultraGridColumn260.Header.VisiblePosition = 2;
            ultraGridColumn260.Width = 43;
            ultraGridColumn261.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn261.Header.Caption = resources.GetString("resource.Caption36");
            ultraGridColumn261.Header.VisiblePosition = 3;
            ultraGridColumn261.Width = 14;
            ultraGridColumn262.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn262.Header.Caption = resources.GetString("resource.Caption37");
            ultraGridColumn262.Header.VisiblePosition = 4;
            ultraGridColumn262.Width = 14;
            cColumn811.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cColumn811.Header.Caption = resources.GetString("resource.Caption38");
            cColumn811.Header.VisiblePosition = 5;
            cColumn811.Width = 17;
            ultraGridColumn295.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn295.Header.Caption = resources.GetString("resource.Caption39");
            ultraGridColumn295.Header.VisiblePosition = 6;
            ultraGridColumn295.Width = 17;
            ultraGridColumn296.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn296.Header.Caption = resources.GetString("resource.Caption40");
            ultraGridColumn296.Header.VisiblePosition = 7;
            ultraGridColumn296.Width = 17;
            ultraGridColumn297.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn297.Header.Caption = resources.GetString("resource.Caption41");
            ultraGridColumn297.Header.VisiblePosition = 8;
            ultraGridColumn297.Width = 17;
            ultraGridColumn298.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn298.Header.Caption = resources.GetString("resource.Caption42");
            ultraGridColumn298.Header.VisiblePosition = 9;
            ultraGridColumn298.Width = 17;
            ultraGridColumn299.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            resources.ApplyResources(ultraGridColumn299.Header, "ultraGridColumn212.Header");
            ultraGridColumn299.Header.VisiblePosition = 10;
            ultraGridColumn299.Width = 17;
            ultraGridColumn299.ForceApplyResources = "Header";
            cColumn812.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            resources.ApplyResources(cColumn812.Header, "ultraGridColumn213.Header");
            cColumn812.Header.VisiblePosition = 11;
            cColumn812.Width = 17;
            cColumn812.ForceApplyResources = "Header";
            cColumn813.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            resources.ApplyResources(cColumn813.Header, "ultraGridColumn214.Header");
            cColumn813.Header.VisiblePosition = 12;
            cColumn813.Width = 17;
            cColumn813.ForceApplyResources = "Header";
            ultraGridColumn300.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            resources.ApplyResources(ultraGridColumn300.Header, "ultraGridColumn215.Header");
            ultraGridColumn300.Header.VisiblePosition = 13;
            ultraGridColumn300.Width = 17;
            ultraGridColumn300.ForceApplyResources = "Header";
            ultraGridColumn301.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn301.Header.Caption = resources.GetString("resource.Caption43");
            ultraGridColumn301.Header.VisiblePosition = 14;
            ultraGridColumn301.Width = 17;
            ultraGridColumn302.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn302.Header.Caption = resources.GetString("resource.Caption44");
            ultraGridColumn302.Header.VisiblePosition = 15;
            ultraGridColumn302.Width = 17;
            ultraGridColumn303.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn303.Header.Caption = resources.GetString("resource.Caption45");
            ultraGridColumn303.Header.VisiblePosition = 16;
            ultraGridColumn303.Width = 17;
            ultraGridColumn304.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn304.Header.VisiblePosition = 17;
            ultraGridColumn304.Width = 17;
            ultraGridColumn305.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn305.Header.Caption = resources.GetString("resource.Caption46");
            ultraGridColumn305.Header.VisiblePosition = 18;
            ultraGridColumn305.Width = 17;
            ultraGridColumn306.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn306.Header.Caption = resources.GetString("resource.Caption47");
            ultraGridColumn306.Header.VisiblePosition = 19;
            ultraGridColumn306.Width = 17;
            ultraGridColumn307.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn307.Header.Caption = resources.GetString("resource.Caption48");
            ultraGridColumn307.Header.VisiblePosition = 20;
            ultraGridColumn307.Width = 17;
            ultraGridColumn308.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn308.Header.Caption = resources.GetString("resource.Caption49");
            ultraGridColumn308.Header.VisiblePosition = 21;
            ultraGridColumn308.Width = 17;
            ultraGridColumn309.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn309.Header.Caption = resources.GetString("resource.Caption50");
            ultraGridColumn309.Header.VisiblePosition = 22;
            ultraGridColumn309.Width = 17;
            ultraGridColumn310.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn310.Header.Caption = resources.GetString("resource.Caption51");
            ultraGridColumn310.Header.VisiblePosition = 23;
            ultraGridColumn310.Width = 17;
            cBand37.Columns.AddRange(new object[] {
            cColumn809,
            cColumn810,
            ultraGridColumn260,
            ultraGridColumn261,
            ultraGridColumn262,
            cColumn811,
            ultraGridColumn295,
            ultraGridColumn296,
            ultraGridColumn297,
            ultraGridColumn298,
            ultraGridColumn299,
            cColumn812,
            cColumn813,
            ultraGridColumn300,
            ultraGridColumn301,
            ultraGridColumn302,
            ultraGridColumn303,
            ultraGridColumn304,
            ultraGridColumn305,
            ultraGridColumn306,
            ultraGridColumn307,
            ultraGridColumn308,
            ultraGridColumn309,
            ultraGridColumn310});
            cBand37.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn375.Header.VisiblePosition = 0;
            ultraGridColumn375.Hidden = true;
            ultraGridColumn375.Width = 14;
            ultraGridColumn376.Header.VisiblePosition = 1;
            ultraGridColumn376.Hidden = true;
            ultraGridColumn376.Width = 27;
            ultraGridColumn377.Header.Caption = resources.GetString("resource.Caption52");
            ultraGridColumn377.Header.VisiblePosition = 2;
            ultraGridColumn377.Width = 39;
            ultraGridColumn378.Header.Caption = resources.GetString("resource.Caption53");
            ultraGridColumn378.Header.VisiblePosition = 3;
            ultraGridColumn378.Width = 14;
            ultraGridColumn379.Header.Caption = resources.GetString("resource.Caption54");
            ultraGridColumn379.Header.VisiblePosition = 4;
            ultraGridColumn379.Width = 18;
            ultraGridColumn380.Header.Caption = resources.GetString("resource.Caption55");
            ultraGridColumn380.Header.VisiblePosition = 5;
            ultraGridColumn380.Width = 19;
            ultraGridColumn381.Header.Caption = resources.GetString("resource.Caption56");
            ultraGridColumn381.Header.VisiblePosition = 6;
            ultraGridColumn381.Width = 19;
            ultraGridColumn382.Header.Caption = resources.GetString("resource.Caption57");
            ultraGridColumn382.Header.VisiblePosition = 7;
            ultraGridColumn382.Width = 19;
            ultraGridColumn383.Header.Caption = resources.GetString("resource.Caption58");
            ultraGridColumn383.Header.VisiblePosition = 8;
            ultraGridColumn383.Width = 19;
            ultraGridColumn384.Header.Caption = resources.GetString("resource.Caption59");
            ultraGridColumn384.Header.VisiblePosition = 9;
            ultraGridColumn384.Width = 19;
            ultraGridColumn385.Header.Caption = resources.GetString("resource.Caption60");
            ultraGridColumn385.Header.VisiblePosition = 10;
            ultraGridColumn385.Width = 19;
            ultraGridColumn386.Header.Caption = resources.GetString("resource.Caption61");
            ultraGridColumn386.Header.VisiblePosition = 11;
            ultraGridColumn386.Width = 19;
            ultraGridColumn387.Header.Caption = resources.GetString("resource.Caption62");
            ultraGridColumn387.Header.VisiblePosition = 12;
            ultraGridColumn387.Width = 19;
            ultraGridColumn388.Header.Caption = resources.GetString("resource.Caption63");
            ultraGridColumn388.Header.VisiblePosition = 13;
            ultraGridColumn388.Width = 19;
            ultraGridColumn389.Header.Caption = resources.GetString("resource.Caption64");
            ultraGridColumn389.Header.VisiblePosition = 14;
            ultraGridColumn389.Width = 19;
            ultraGridColumn390.Header.VisiblePosition = 15;
            ultraGridColumn390.Width = 19;
            ultraGridColumn391.Header.Caption = resources.GetString("resource.Caption65");
            ultraGridColumn391.Header.VisiblePosition = 16;
            ultraGridColumn391.Width = 19;
            ultraGridColumn392.Header.Caption = resources.GetString("resource.Caption66");
            ultraGridColumn392.Header.VisiblePosition = 17;
            ultraGridColumn392.Width = 19;
            ultraGridColumn393.Header.Caption = resources.GetString("resource.Caption67");
            ultraGridColumn393.Header.VisiblePosition = 18;
            ultraGridColumn393.Width = 19;
            ultraGridColumn394.Header.Caption = resources.GetString("resource.Caption68");
            ultraGridColumn394.Header.VisiblePosition = 19;
            ultraGridColumn394.Width = 19;
            ultraGridColumn395.Header.Caption = resources.GetString("resource.Caption69");
            ultraGridColumn395.Header.VisiblePosition = 20;
            ultraGridColumn395.Width = 19;
            ultraGridColumn396.Header.Caption = resources.GetString("resource.Caption70");
            ultraGridColumn396.Header.VisiblePosition = 21;
            ultraGridColumn396.Width = 19;
            bandSerializerBand4.Columns.AddRange(new object[] {
            ultraGridColumn375,
            ultraGridColumn376,
            ultraGridColumn377,
            ultraGridColumn378,
            ultraGridColumn379,
            ultraGridColumn380,
            ultraGridColumn381,
            ultraGridColumn382,
            ultraGridColumn383,
            ultraGridColumn384,
            ultraGridColumn385,
            ultraGridColumn386,
            ultraGridColumn387,
            ultraGridColumn388,
            ultraGridColumn389,
            ultraGridColumn390,
            ultraGridColumn391,
            ultraGridColumn392,
            ultraGridColumn393,
            ultraGridColumn394,
            ultraGridColumn395,
            ultraGridColumn396});
            bandSerializerBand4.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn397.Header.VisiblePosition = 0;
            ultraGridColumn397.Hidden = true;
            ultraGridColumn397.Width = 14;
            ultraGridColumn398.Header.VisiblePosition = 1;
            ultraGridColumn398.Hidden = true;
            ultraGridColumn398.Width = 14;
            ultraGridColumn399.Header.Caption = resources.GetString("resource.Caption71");
            ultraGridColumn399.Header.VisiblePosition = 2;
            ultraGridColumn399.Width = 43;
            ultraGridColumn400.Header.Caption = resources.GetString("resource.Caption72");
            ultraGridColumn400.Header.VisiblePosition = 3;
            ultraGridColumn400.Width = 14;
            ultraGridColumn401.Header.Caption = resources.GetString("resource.Caption73");
            ultraGridColumn401.Header.VisiblePosition = 4;
            ultraGridColumn401.Width = 14;
            ultraGridColumn402.Header.Caption = resources.GetString("resource.Caption74");
            ultraGridColumn402.Header.VisiblePosition = 5;
            ultraGridColumn402.Width = 17;
            ultraGridColumn403.Header.Caption = resources.GetString("resource.Caption75");
            ultraGridColumn403.Header.VisiblePosition = 6;
            ultraGridColumn403.Width = 17;
            ultraGridColumn404.Header.Caption = resources.GetString("resource.Caption76");
            ultraGridColumn404.Header.VisiblePosition = 7;
            ultraGridColumn404.Width = 17;
            ultraGridColumn405.Header.Caption = resources.GetString("resource.Caption77");
            ultraGridColumn405.Header.VisiblePosition = 8;
            ultraGridColumn405.Width = 17;
            ultraGridColumn406.Header.Caption = resources.GetString("resource.Caption78");
            ultraGridColumn406.Header.VisiblePosition = 9;
            ultraGridColumn406.Width = 17;
            ultraGridColumn407.Header.VisiblePosition = 10;
            ultraGridColumn407.Width = 17;
            ultraGridColumn408.Header.VisiblePosition = 12;
            ultraGridColumn408.Width = 17;
            ultraGridColumn409.Header.VisiblePosition = 14;
            ultraGridColumn409.Width = 17;
            ultraGridColumn410.Header.VisiblePosition = 16;
            ultraGridColumn410.Width = 17;
            ultraGridColumn411.Header.VisiblePosition = 11;
            ultraGridColumn411.Width = 17;
            ultraGridColumn412.Header.Caption = resources.GetString("resource.Caption79");
            ultraGridColumn412.Header.VisiblePosition = 13;
            ultraGridColumn412.Width = 17;
            ultraGridColumn413.Header.Caption = resources.GetString("resource.Caption80");
            ultraGridColumn413.Header.VisiblePosition = 15;
            ultraGridColumn413.Width = 17;
            ultraGridColumn414.Header.VisiblePosition = 17;
            ultraGridColumn414.Width = 17;
            ultraGridColumn415.Header.Caption = resources.GetString("resource.Caption81");
            ultraGridColumn415.Header.VisiblePosition = 18;
            ultraGridColumn415.Width = 17;
            ultraGridColumn416.Header.Caption = resources.GetString("resource.Caption82");
            ultraGridColumn416.Header.VisiblePosition = 19;
            ultraGridColumn416.Width = 17;
            ultraGridColumn417.Header.Caption = resources.GetString("resource.Caption83");
            ultraGridColumn417.Header.VisiblePosition = 20;
            ultraGridColumn417.Width = 17;
            ultraGridColumn418.Header.Caption = resources.GetString("resource.Caption84");
            ultraGridColumn418.Header.VisiblePosition = 21;
            ultraGridColumn418.Width = 17;
            ultraGridColumn419.Header.Caption = resources.GetString("resource.Caption85");
            ultraGridColumn419.Header.VisiblePosition = 22;
            ultraGridColumn419.Width = 17;
            ultraGridColumn420.Header.Caption = resources.GetString("resource.Caption86");
            ultraGridColumn420.Header.VisiblePosition = 23;
            ultraGridColumn420.Width = 17;
            bandSerializerBand5.Columns.AddRange(new object[] {
            ultraGridColumn397,
            ultraGridColumn398,
            ultraGridColumn399,
            ultraGridColumn400,
            ultraGridColumn401,
            ultraGridColumn402,
            ultraGridColumn403,
            ultraGridColumn404,
            ultraGridColumn405,
            ultraGridColumn406,
            ultraGridColumn407,
            ultraGridColumn408,
            ultraGridColumn409,
            ultraGridColumn410,
            ultraGridColumn411,
            ultraGridColumn412,
            ultraGridColumn413,
            ultraGridColumn414,
            ultraGridColumn415,
            ultraGridColumn416,
            ultraGridColumn417,
            ultraGridColumn418,
            ultraGridColumn419,
            ultraGridColumn420});
            bandSerializerBand5.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn421.Header.VisiblePosition = 0;
            ultraGridColumn421.Hidden = true;
            ultraGridColumn421.Width = 16;
            ultraGridColumn422.Header.VisiblePosition = 1;
            ultraGridColumn422.Hidden = true;
            ultraGridColumn422.Width = 22;
            ultraGridColumn423.Header.Caption = resources.GetString("resource.Caption87");
            ultraGridColumn423.Header.VisiblePosition = 2;
            ultraGridColumn423.Width = 45;
            ultraGridColumn424.Header.Caption = resources.GetString("resource.Caption88");
            ultraGridColumn424.Header.VisiblePosition = 3;
            ultraGridColumn424.Width = 21;
            ultraGridColumn425.Header.Caption = resources.GetString("resource.Caption89");
            ultraGridColumn425.Header.VisiblePosition = 4;
            ultraGridColumn425.Width = 28;
            ultraGridColumn426.Header.Caption = resources.GetString("resource.Caption90");
            ultraGridColumn426.Header.VisiblePosition = 5;
            ultraGridColumn426.Width = 28;
            ultraGridColumn427.Header.Caption = resources.GetString("resource.Caption91");
            ultraGridColumn427.Header.VisiblePosition = 6;
            ultraGridColumn427.Width = 28;
            ultraGridColumn428.Header.Caption = resources.GetString("resource.Caption92");
            ultraGridColumn428.Header.VisiblePosition = 7;
            ultraGridColumn428.Width = 28;
            ultraGridColumn429.Header.Caption = resources.GetString("resource.Caption93");
            ultraGridColumn429.Header.VisiblePosition = 8;
            ultraGridColumn429.Width = 28;
            ultraGridColumn430.Header.Caption = resources.GetString("resource.Caption94");
            ultraGridColumn430.Header.VisiblePosition = 9;
            ultraGridColumn430.Width = 28;
            ultraGridColumn431.Header.Caption = resources.GetString("resource.Caption95");
            ultraGridColumn431.Header.VisiblePosition = 10;
            ultraGridColumn431.Width = 28;
            ultraGridColumn432.Header.Caption = resources.GetString("resource.Caption96");
            ultraGridColumn432.Header.VisiblePosition = 11;
            ultraGridColumn432.Width = 45;
            ultraGridColumn433.Header.Caption = resources.GetString("resource.Caption97");
            ultraGridColumn433.Header.VisiblePosition = 12;
            ultraGridColumn433.Width = 31;
            ultraGridColumn434.Header.Caption = resources.GetString("resource.Caption98");
            ultraGridColumn434.Header.VisiblePosition = 13;
            ultraGridColumn434.Width = 28;
            ultraGridColumn435.Header.Caption = resources.GetString("resource.Caption99");
            ultraGridColumn435.Header.VisiblePosition = 14;
            ultraGridColumn435.Width = 28;
            bandSerializerBand6.Columns.AddRange(new object[] {
            ultraGridColumn421,
            ultraGridColumn422,
            ultraGridColumn423,
            ultraGridColumn424,
            ultraGridColumn425,
            ultraGridColumn426,
            ultraGridColumn427,
            ultraGridColumn428,
            ultraGridColumn429,
            ultraGridColumn430,
            ultraGridColumn431,
            ultraGridColumn432,
            ultraGridColumn433,
            ultraGridColumn434,
            ultraGridColumn435});
            bandSerializerBand6.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn321.Header.VisiblePosition = 0;
            ultraGridColumn321.Hidden = true;
            ultraGridColumn321.Width = 15;
            ultraGridColumn322.Header.VisiblePosition = 1;
            ultraGridColumn322.Hidden = true;
            ultraGridColumn322.Width = 26;
            ultraGridColumn323.Header.Caption = resources.GetString("resource.Caption100");
            ultraGridColumn323.Header.VisiblePosition = 2;
            ultraGridColumn323.Width = 34;
            ultraGridColumn324.Header.VisiblePosition = 3;
            ultraGridColumn324.Width = 30;
            ultraGridColumn325.Header.Caption = resources.GetString("resource.Caption101");
            ultraGridColumn325.Header.VisiblePosition = 4;
            ultraGridColumn325.Width = 33;
            ultraGridColumn326.Header.Caption = resources.GetString("resource.Caption102");
            ultraGridColumn326.Header.VisiblePosition = 5;
            ultraGridColumn326.Width = 33;
            ultraGridColumn327.Header.Caption = resources.GetString("resource.Caption103");
            ultraGridColumn327.Header.VisiblePosition = 6;
            ultraGridColumn327.Width = 33;
            ultraGridColumn328.Header.Caption = resources.GetString("resource.Caption104");
            ultraGridColumn328.Header.VisiblePosition = 7;
            ultraGridColumn328.Width = 33;
            ultraGridColumn329.Header.Caption = resources.GetString("resource.Caption105");
            ultraGridColumn329.Header.VisiblePosition = 8;
            ultraGridColumn329.Width = 33;
            ultraGridColumn330.Header.Caption = resources.GetString("resource.Caption106");
            ultraGridColumn330.Header.VisiblePosition = 9;
            ultraGridColumn330.Width = 33;
            ultraGridColumn331.Header.Caption = resources.GetString("resource.Caption107");
            ultraGridColumn331.Header.VisiblePosition = 10;
            ultraGridColumn331.Width = 33;
            ultraGridColumn332.Header.Caption = resources.GetString("resource.Caption108");
            ultraGridColumn332.Header.VisiblePosition = 11;
            ultraGridColumn332.Width = 33;
            ultraGridColumn333.Header.Caption = resources.GetString("resource.Caption109");
            ultraGridColumn333.Header.VisiblePosition = 12;
            ultraGridColumn333.Width = 33;
            ultraGridColumn334.Header.Caption = resources.GetString("resource.Caption110");
            ultraGridColumn334.Header.VisiblePosition = 13;
            ultraGridColumn334.Width = 33;
            bandSerializerBand7.Columns.AddRange(new object[] {
            ultraGridColumn321,
            ultraGridColumn322,
            ultraGridColumn323,
            ultraGridColumn324,
            ultraGridColumn325,
            ultraGridColumn326,
            ultraGridColumn327,
            ultraGridColumn328,
            ultraGridColumn329,
            ultraGridColumn330,
            ultraGridColumn331,
            ultraGridColumn332,
            ultraGridColumn333,
            ultraGridColumn334});
            bandSerializerBand7.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn335.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn335.Header.VisiblePosition = 0;
            ultraGridColumn335.Hidden = true;
            ultraGridColumn335.Width = 14;
            ultraGridColumn336.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn336.Header.VisiblePosition = 1;
            ultraGridColumn336.Hidden = true;
            ultraGridColumn336.Width = 28;
            ultraGridColumn337.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn337.Header.Caption = resources.GetString("resource.Caption111");
            ultraGridColumn337.Header.VisiblePosition = 2;
            ultraGridColumn337.Width = 41;
            ultraGridColumn338.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn338.Header.Caption = resources.GetString("resource.Caption112");
            ultraGridColumn338.Header.VisiblePosition = 3;
            ultraGridColumn338.Width = 14;
            ultraGridColumn339.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn339.Header.Caption = resources.GetString("resource.Caption113");
            ultraGridColumn339.Header.VisiblePosition = 4;
            ultraGridColumn339.Width = 14;
            ultraGridColumn340.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn340.Header.Caption = resources.GetString("resource.Caption114");
            ultraGridColumn340.Header.VisiblePosition = 5;
            ultraGridColumn340.Width = 14;
            ultraGridColumn341.Header.Caption = resources.GetString("resource.Caption115");
            ultraGridColumn341.Header.VisiblePosition = 6;
            ultraGridColumn341.Width = 14;
            ultraGridColumn342.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn342.Header.Caption = resources.GetString("resource.Caption116");
            ultraGridColumn342.Header.VisiblePosition = 7;
            ultraGridColumn342.Width = 14;
            ultraGridColumn343.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn343.Header.Caption = resources.GetString("resource.Caption117");
            ultraGridColumn343.Header.VisiblePosition = 8;
            ultraGridColumn343.Width = 14;
            ultraGridColumn344.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn344.Header.Caption = resources.GetString("resource.Caption118");
            ultraGridColumn344.Header.VisiblePosition = 9;
            ultraGridColumn344.Width = 14;
            ultraGridColumn345.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn345.Header.Caption = resources.GetString("resource.Caption119");
            ultraGridColumn345.Header.VisiblePosition = 10;
            ultraGridColumn345.Width = 15;
            ultraGridColumn346.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn346.Header.Caption = resources.GetString("resource.Caption120");
            ultraGridColumn346.Header.VisiblePosition = 11;
            ultraGridColumn346.Width = 15;
            ultraGridColumn347.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn347.Header.Caption = resources.GetString("resource.Caption121");
            ultraGridColumn347.Header.VisiblePosition = 12;
            ultraGridColumn347.Width = 15;
            ultraGridColumn348.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn348.Header.Caption = resources.GetString("resource.Caption122");
            ultraGridColumn348.Header.VisiblePosition = 13;
            ultraGridColumn348.Width = 15;
            ultraGridColumn349.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn349.Header.Caption = resources.GetString("resource.Caption123");
            ultraGridColumn349.Header.VisiblePosition = 14;
            ultraGridColumn349.Width = 15;
            ultraGridColumn350.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn350.Header.Caption = resources.GetString("resource.Caption124");
            ultraGridColumn350.Header.VisiblePosition = 15;
            ultraGridColumn350.Width = 15;
            ultraGridColumn351.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn351.Header.Caption = resources.GetString("resource.Caption125");
            ultraGridColumn351.Header.VisiblePosition = 16;
            ultraGridColumn351.Width = 15;
            ultraGridColumn352.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn352.Header.Caption = resources.GetString("resource.Caption126");
            ultraGridColumn352.Header.VisiblePosition = 17;
            ultraGridColumn352.Width = 15;
            ultraGridColumn353.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn353.Header.Caption = resources.GetString("resource.Caption127");
            ultraGridColumn353.Header.VisiblePosition = 18;
            ultraGridColumn353.Width = 15;
            ultraGridColumn354.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn354.Header.Caption = resources.GetString("resource.Caption128");
            ultraGridColumn354.Header.VisiblePosition = 19;
            ultraGridColumn354.Width = 15;
            ultraGridColumn355.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn355.Header.VisiblePosition = 20;
            ultraGridColumn355.Width = 15;
            ultraGridColumn356.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn356.Header.Caption = resources.GetString("resource.Caption129");
            ultraGridColumn356.Header.VisiblePosition = 21;
            ultraGridColumn356.Width = 15;
            ultraGridColumn357.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn357.Header.Caption = resources.GetString("resource.Caption130");
            ultraGridColumn357.Header.VisiblePosition = 22;
            ultraGridColumn357.Width = 15;
            ultraGridColumn358.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn358.Header.Caption = resources.GetString("resource.Caption131");
            ultraGridColumn358.Header.VisiblePosition = 23;
            ultraGridColumn358.Width = 15;
            ultraGridColumn359.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn359.Header.Caption = resources.GetString("resource.Caption132");
            ultraGridColumn359.Header.VisiblePosition = 24;
            ultraGridColumn359.Width = 15;
            ultraGridColumn360.Header.Caption = resources.GetString("resource.Caption133");
            ultraGridColumn360.Header.VisiblePosition = 25;
            ultraGridColumn360.Width = 15;
            ultraGridColumn361.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn361.Header.Caption = resources.GetString("resource.Caption134");
            ultraGridColumn361.Header.VisiblePosition = 26;
            ultraGridColumn361.Width = 15;
            bandSerializerBand8.Columns.AddRange(new object[] {
            ultraGridColumn335,
            ultraGridColumn336,
            ultraGridColumn337,
            ultraGridColumn338,
            ultraGridColumn339,
            ultraGridColumn340,
            ultraGridColumn341,
            ultraGridColumn342,
            ultraGridColumn343,
            ultraGridColumn344,
            ultraGridColumn345,
            ultraGridColumn346,
            ultraGridColumn347,
            ultraGridColumn348,
            ultraGridColumn349,
            ultraGridColumn350,
            ultraGridColumn351,
            ultraGridColumn352,
            ultraGridColumn353,
            ultraGridColumn354,
            ultraGridColumn355,
            ultraGridColumn356,
            ultraGridColumn357,
            ultraGridColumn358,
            ultraGridColumn359,
            ultraGridColumn360,
            ultraGridColumn361});
            bandSerializerBand8.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn362.Header.VisiblePosition = 0;
            ultraGridColumn362.Hidden = true;
            ultraGridColumn362.Width = 16;
            ultraGridColumn363.Header.VisiblePosition = 1;
            ultraGridColumn363.Hidden = true;
            ultraGridColumn363.Width = 22;
            ultraGridColumn364.Header.Caption = resources.GetString("resource.Caption135");
            ultraGridColumn364.Header.VisiblePosition = 2;
            ultraGridColumn364.Width = 44;
            ultraGridColumn365.Header.Caption = resources.GetString("resource.Caption136");
            ultraGridColumn365.Header.VisiblePosition = 3;
            ultraGridColumn365.Width = 30;
            ultraGridColumn366.Header.Caption = resources.GetString("resource.Caption137");
            ultraGridColumn366.Header.VisiblePosition = 4;
            ultraGridColumn366.Width = 33;
            ultraGridColumn367.Header.Caption = resources.GetString("resource.Caption138");
            ultraGridColumn367.Header.VisiblePosition = 5;
            ultraGridColumn367.Width = 33;
            ultraGridColumn368.Header.Caption = resources.GetString("resource.Caption139");
            ultraGridColumn368.Header.VisiblePosition = 6;
            ultraGridColumn368.Width = 33;
            ultraGridColumn369.Header.Caption = resources.GetString("resource.Caption140");
            ultraGridColumn369.Header.VisiblePosition = 7;
            ultraGridColumn369.Width = 33;
            ultraGridColumn370.Header.Caption = resources.GetString("resource.Caption141");
            ultraGridColumn370.Header.VisiblePosition = 8;
            ultraGridColumn370.Width = 33;
            ultraGridColumn371.Header.Caption = resources.GetString("resource.Caption142");
            ultraGridColumn371.Header.VisiblePosition = 9;
            ultraGridColumn371.Width = 52;
            ultraGridColumn372.Header.Caption = resources.GetString("resource.Caption143");
            ultraGridColumn372.Header.VisiblePosition = 10;
            ultraGridColumn372.Width = 37;
            ultraGridColumn373.Header.Caption = resources.GetString("resource.Caption144");
            ultraGridColumn373.Header.VisiblePosition = 11;
            ultraGridColumn373.Width = 33;
            ultraGridColumn374.Header.Caption = resources.GetString("resource.Caption145");
            ultraGridColumn374.Header.VisiblePosition = 12;
            ultraGridColumn374.Width = 33;
            bandSerializerBand9.Columns.AddRange(new object[] {
            ultraGridColumn362,
            ultraGridColumn363,
            ultraGridColumn364,
            ultraGridColumn365,
            ultraGridColumn366,
            ultraGridColumn367,
            ultraGridColumn368,
            ultraGridColumn369,
            ultraGridColumn370,
            ultraGridColumn371,
            ultraGridColumn372,
            ultraGridColumn373,
            ultraGridColumn374});
            bandSerializerBand9.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(bandSerializerBand1);
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(bandSerializerBand2);
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(bandSerializerBand3);
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(cBand37);
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(bandSerializerBand4);
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(bandSerializerBand5);
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(bandSerializerBand6);
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(bandSerializerBand7);
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(bandSerializerBand8);
            this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(bandSerializerBand9);
            this.ugMeasurementList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugMeasurementList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion201);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion202);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion203);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion204);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion205);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion206);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion207);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion208);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion209);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion210);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion211);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion212);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion213);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion214);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion215);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion216);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion217);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion218);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion219);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion220);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion221);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion222);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion223);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion224);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion225);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion226);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion227);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion228);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion229);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion230);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion231);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion232);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion233);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion234);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion235);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion236);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion237);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion238);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion239);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion240);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion241);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion242);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion243);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion244);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion245);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion246);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion247);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion248);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion249);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion250);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion251);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion252);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion253);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion254);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion255);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion256);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion257);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion258);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion259);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion260);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion261);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion262);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion263);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion264);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion265);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion266);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion267);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion268);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion269);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion270);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion271);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion272);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion273);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion274);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion275);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion276);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion277);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion278);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion279);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion280);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion281);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion282);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion283);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion284);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion285);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion286);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion287);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion288);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion289);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion290);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion291);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion292);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion293);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion294);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion295);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion296);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion297);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion298);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion299);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion300);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion301);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion302);
            appearance1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.SystemColors.Window;
            this.ugMeasurementList.DisplayLayout.GroupByBox.Appearance = appearance1;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugMeasurementList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
            this.ugMeasurementList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            _MessageBoxUnpinnedTabAreaTop_Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            _MessageBoxUnpinnedTabAreaTop_Appearance.BackColor2 = System.Drawing.SystemColors.Control;
            _MessageBoxUnpinnedTabAreaTop_Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            _MessageBoxUnpinnedTabAreaTop_Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugMeasurementList.DisplayLayout.GroupByBox.PromptAppearance = _MessageBoxUnpinnedTabAreaTop_Appearance;
            this.ugMeasurementList.DisplayLayout.MaxColScrollRegions = 1;
            this.ugMeasurementList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugMeasurementList.DisplayLayout.Override.ActiveCellAppearance = appearance3;
            appearance4.BackColor = System.Drawing.SystemColors.Highlight;
            appearance4.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugMeasurementList.DisplayLayout.Override.ActiveRowAppearance = appearance4;
            this.ugMeasurementList.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugMeasurementList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugMeasurementList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.ugMeasurementList.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugMeasurementList.DisplayLayout.Override.CellAppearance = appearance6;
            this.ugMeasurementList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.ugMeasurementList.DisplayLayout.Override.CellPadding = 0;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this.ugMeasurementList.DisplayLayout.Override.GroupByRowAppearance = appearance7;
            this.ugMeasurementList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            this.ugMeasurementList.DisplayLayout.Override.RowAppearance = appearance8;
            this.ugMeasurementList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugMeasurementList.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugMeasurementList.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugMeasurementList.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugMeasurementList.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
            this.ugMeasurementList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugMeasurementList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            resources.ApplyResources(this.ugMeasurementList, "ugMeasurementList");
            this.ugMeasurementList.Name = "ugMeasurementList";
            this.ugMeasurementList.SyncWithCurrencyManager = false;
            this.ugMeasurementList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugMeasurementList_InitializeLayout);
            this.ugMeasurementList.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugMeasurementList_InitializeRow);
            this.ugMeasurementList.AfterRowActivate += new System.EventHandler(this.ugMeasurementList_AfterRowActivate);
            this.ugMeasurementList.AfterRowCollapsed += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ugMeasurementList_AfterRowCollapsed);
            this.ugMeasurementList.AfterRowExpanded += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ugMeasurementList_AfterRowExpanded);
            this.ugMeasurementList.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugMeasurementList_SelectionDrag);
            this.ugMeasurementList.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ugMeasurementList_MouseEnterElement);
            this.ugMeasurementList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugMeasurementList_KeyDown);
            this.ugMeasurementList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ugMeasurementList_KeyUp);
            this.ugMeasurementList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ugMeasurementList_MouseClick);
            // 
            // utabTopPane
            // 
            this.utabTopPane.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utabTopPane.Controls.Add(this.utpTree);
            resources.ApplyResources(this.utabTopPane, "utabTopPane");
            this.utabTopPane.Name = "utabTopPane";
            this.utabTopPane.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.utabTopPane.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.utabTopPane.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
            this.utabTopPane.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.ApplicationDefined;
            tab1.Key = "NTree";
            tab1.TabPage = this.utpTree;
            resources.ApplyResources(tab1, "ultraTab1");
            tab1.ForceApplyResources = "";
            this.utabTopPane.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tab1});
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // pBottomPane
            // 
            this.pBottomPane.Controls.Add(this.utBottomPane);
            this.pBottomPane.Controls.Add(this.pDavFilter);
            this.pBottomPane.Controls.Add(this.ueBottomPaneGroup);
            resources.ApplyResources(this.pBottomPane, "pBottomPane");
            this.pBottomPane.Name = "pBottomPane";
            // 
            // utBottomPane
            // 
            this.utBottomPane.Controls.Add(this.ultraTabSharedControlsPage2);
            this.utBottomPane.Controls.Add(this.ultraTabPageControl1);
            resources.ApplyResources(this.utBottomPane, "utBottomPane");
            this.utBottomPane.Name = "utBottomPane";
            this.utBottomPane.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.utBottomPane.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.ApplicationDefined;
            ultraTab4.Key = "tpMeasurements";
            ultraTab4.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            this.utBottomPane.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4});
            this.utBottomPane.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            this.utBottomPane.KeyDown += new System.Windows.Forms.KeyEventHandler(this.utBottomPane_KeyDown);
            // 
            // ultraTabSharedControlsPage2
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage2, "ultraTabSharedControlsPage2");
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            // 
            // pDavFilter
            // 
            this.pDavFilter.Controls.Add(this.txtDavFilter);
            this.pDavFilter.Controls.Add(this.cmdCloseFilter);
            resources.ApplyResources(this.pDavFilter, "pDavFilter");
            this.pDavFilter.Name = "pDavFilter";
            // 
            // txtDavFilter
            // 
            resources.ApplyResources(this.txtDavFilter, "txtDavFilter");
            appearance10.BackColor = System.Drawing.Color.White;
            this.txtDavFilter.Appearance = appearance10;
            this.txtDavFilter.BackColor = System.Drawing.Color.White;
            this.txtDavFilter.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtDavFilter.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.txtDavFilter.MaxLength = 50;
            this.txtDavFilter.Name = "txtDavFilter";
            this.txtDavFilter.TextChanged += new System.EventHandler(this.txtDavFilter_TextChanged);
            // 
            // cmdCloseFilter
            // 
            appearance11.Image = UltraWave_Suite.Properties.Resources.cancel_f2;
            this.cmdCloseFilter.Appearance = appearance11;
            this.cmdCloseFilter.ButtonStyle = Infragistics.Win.UIElementButtonStyle.BorderlessButton;
            resources.ApplyResources(this.cmdCloseFilter, "cmdCloseFilter");
            this.cmdCloseFilter.Name = "cmdCloseFilter";
            this.cmdCloseFilter.Click += new System.EventHandler(this.cmdCloseFilter_Click);
            // 
            // ueBottomPaneGroup
            // 
            resources.ApplyResources(this.ueBottomPaneGroup, "ueBottomPaneGroup");
            ultraExplorerBarItem1.Key = "kFilter";
            appearance12.Image = "Filter.bmp";
            ultraExplorerBarItem1.Settings.AppearancesLarge.Appearance = appearance12;
            appearance13.Image = UltraWave_Suite.Properties.Resources.GARRALIA_Filter_Icon3;
            appearance13.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            ultraExplorerBarItem1.Settings.AppearancesSmall.Appearance = appearance13;
            ultraExplorerBarItem1.Settings.HotTrackBorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            resources.ApplyResources(ultraExplorerBarItem1, "ultraExplorerBarItem1");
            ultraExplorerBarItem1.ForceApplyResources = "";
            ultraExplorerBarItem2.Key = "kParameters";
            appearance22.Image = "Check options.bmp";
            ultraExplorerBarItem2.Settings.AppearancesLarge.Appearance = appearance22;
            appearance14.Image = UltraWave_Suite.Properties.Resources.GARRALIA_Parameter_Icon;
            ultraExplorerBarItem2.Settings.AppearancesSmall.Appearance = appearance14;
            ultraExplorerBarItem2.Settings.HotTrackBorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            resources.ApplyResources(ultraExplorerBarItem2, "ultraExplorerBarItem2");
            ultraExplorerBarItem2.ForceApplyResources = "";
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1,
            ultraExplorerBarItem2});
            ultraExplorerBarGroup1.Key = "kSelection";
            ultraExplorerBarGroup1.Settings.AllowDrag = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarGroup1.Settings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarGroup1.Settings.BorderStyleItemArea = Infragistics.Win.UIElementBorderStyle.None;
            ultraExplorerBarGroup1.Settings.HeaderVisible = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarGroup1.Settings.NavigationAllowHide = Infragistics.Win.DefaultableBoolean.False;
            ultraExplorerBarGroup1.Settings.ShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarGroup1, "ultraExplorerBarGroup1");
            ultraExplorerBarGroup1.ForceApplyResources = "";
            this.ueBottomPaneGroup.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            this.ueBottomPaneGroup.GroupSettings.AllowDrag = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.GroupSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.GroupSettings.AllowItemDrop = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.GroupSettings.BorderStyleItemArea = Infragistics.Win.UIElementBorderStyle.None;
            this.ueBottomPaneGroup.GroupSettings.HeaderVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.GroupSettings.ShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.ImageSizeSmall = new System.Drawing.Size(32, 32);
            this.ueBottomPaneGroup.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Off;
            this.ueBottomPaneGroup.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Off;
            this.ueBottomPaneGroup.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.ItemSettings.HotTrackBorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.ueBottomPaneGroup.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.UnderlineWhenExplorerBarHasFocus;
            this.ueBottomPaneGroup.Name = "ueBottomPaneGroup";
            this.ueBottomPaneGroup.NavigationAllowGroupReorder = false;
            this.ueBottomPaneGroup.NavigationCurrentGroupAreaHeaderVisible = false;
            this.ueBottomPaneGroup.NavigationOverflowButtonAreaVisible = false;
            this.ueBottomPaneGroup.SettingsKey = "MainForm.ueBottomPaneGroup";
            this.ueBottomPaneGroup.ShowDefaultContextMenu = false;
            this.ueBottomPaneGroup.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ueBottomPaneGroup_ItemClick);
            // 
            // pNavMaster
            // 
            this.pNavMaster.Controls.Add(this.pNavigation);
            this.pNavMaster.Controls.Add(this.pFullPath);
            this.pNavMaster.Controls.Add(this.pGotoParent);
            resources.ApplyResources(this.pNavMaster, "pNavMaster");
            this.pNavMaster.Name = "pNavMaster";
            // 
            // pNavigation
            // 
            this.pNavigation.BackColor = System.Drawing.SystemColors.Window;
            this.pNavigation.Controls.Add(this.ultraPictureBox1);
            resources.ApplyResources(this.pNavigation, "pNavigation");
            this.pNavigation.ForeColor = System.Drawing.SystemColors.Window;
            this.pNavigation.Name = "pNavigation";
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.AllowDrop = true;
            resources.ApplyResources(this.ultraPictureBox1, "ultraPictureBox1");
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            // 
            // pFullPath
            // 
            this.pFullPath.AllowDrop = true;
            resources.ApplyResources(this.pFullPath, "pFullPath");
            this.pFullPath.BackColor = System.Drawing.SystemColors.Window;
            this.pFullPath.ContextMenuStrip = this.cntNavigationPanel;
            this.pFullPath.ForeColor = System.Drawing.SystemColors.Window;
            this.pFullPath.Name = "pFullPath";
            // 
            // cntNavigationPanel
            // 
            this.cntNavigationPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadAllPointToolStripMenuItem,
            this.mnuSeparator11,
            this.deleteToolStripMenuItem,
            this.mnuSeparator18,
            this.moveHereToolStripMenuItem,
            this.mnuSeparator20,
            this.selectParentToolStripMenuItem,
            this.mnuSeparator32,
            this.refreshToolStripMenuItem});
            this.cntNavigationPanel.Name = "cntNavigationPanel";
            resources.ApplyResources(this.cntNavigationPanel, "cntNavigationPanel");
            // 
            // loadAllPointToolStripMenuItem
            // 
            this.loadAllPointToolStripMenuItem.Name = "loadAllPointToolStripMenuItem";
            resources.ApplyResources(this.loadAllPointToolStripMenuItem, "loadAllPointToolStripMenuItem");
            // 
            // mnuSeparator11
            // 
            this.mnuSeparator11.Name = "mnuSeparator11";
            resources.ApplyResources(this.mnuSeparator11, "mnuSeparator11");
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allToolStripMenuItem,
            this.mnuSeparator13});
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            // 
            // allToolStripMenuItem
            // 
            this.allToolStripMenuItem.Name = "allToolStripMenuItem";
            resources.ApplyResources(this.allToolStripMenuItem, "allToolStripMenuItem");
            // 
            // mnuSeparator13
            // 
            this.mnuSeparator13.Name = "mnuSeparator13";
            resources.ApplyResources(this.mnuSeparator13, "mnuSeparator13");
            // 
            // mnuSeparator18
            // 
            this.mnuSeparator18.Name = "mnuSeparator18";
            resources.ApplyResources(this.mnuSeparator18, "mnuSeparator18");
            // 
            // moveHereToolStripMenuItem
            // 
            this.moveHereToolStripMenuItem.Name = "moveHereToolStripMenuItem";
            resources.ApplyResources(this.moveHereToolStripMenuItem, "moveHereToolStripMenuItem");
            // 
            // mnuSeparator20
            // 
            this.mnuSeparator20.Name = "mnuSeparator20";
            resources.ApplyResources(this.mnuSeparator20, "mnuSeparator20");
            // 
            // selectParentToolStripMenuItem
            // 
            this.selectParentToolStripMenuItem.Name = "selectParentToolStripMenuItem";
            resources.ApplyResources(this.selectParentToolStripMenuItem, "selectParentToolStripMenuItem");
            // 
            // mnuSeparator32
            // 
            this.mnuSeparator32.Name = "mnuSeparator32";
            resources.ApplyResources(this.mnuSeparator32, "mnuSeparator32");
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            // 
            // pGotoParent
            // 
            this.pGotoParent.AllowDrop = true;
            resources.ApplyResources(this.pGotoParent, "pGotoParent");
            this.pGotoParent.BackColor = System.Drawing.SystemColors.Window;
            this.pGotoParent.ContextMenuStrip = this.cntNavigationPanel;
            this.pGotoParent.ForeColor = System.Drawing.SystemColors.Window;
            this.pGotoParent.Name = "pGotoParent";
            // 
            // cntMeasure
            // 
            this.cntMeasure.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntMeasureEdit,
            this.cntMeasureDelete});
            this.cntMeasure.Name = "cntMeasure";
            resources.ApplyResources(this.cntMeasure, "cntMeasure");
            this.cntMeasure.Opening += new System.ComponentModel.CancelEventHandler(this.cntMeasure_Opening);
            // 
            // cntMeasureEdit
            // 
            this.cntMeasureEdit.Name = "cntMeasureEdit";
            resources.ApplyResources(this.cntMeasureEdit, "cntMeasureEdit");
            this.cntMeasureEdit.Click += new System.EventHandler(this.cntMeasureEdit_Click);
            // 
            // cntMeasureDelete
            // 
            this.cntMeasureDelete.Name = "cntMeasureDelete";
            resources.ApplyResources(this.cntMeasureDelete, "cntMeasureDelete");
            this.cntMeasureDelete.Click += new System.EventHandler(this.cntMeasureDelete_Click);
            // 
            // mnuMain
            // 
            this.mnuMain.GripMargin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.mnuMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuView,
            this.mnuTreeNode,
            this.mnuUtilities,
            this.mnuOptions,
            this.mnuDevice,
            this.mnuHelp});
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSysExit});
            this.mnuFile.Name = "mnuFile";
            resources.ApplyResources(this.mnuFile, "mnuFile");
            // 
            // mnuSysExit
            // 
            this.mnuSysExit.Name = "mnuSysExit";
            resources.ApplyResources(this.mnuSysExit, "mnuSysExit");
            this.mnuSysExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topPaneToolStripMenuItem,
            this.bottomPaneToolStripMenuItem,
            this.rightPaneToolStripMenuItem});
            this.mnuView.Name = "mnuView";
            resources.ApplyResources(this.mnuView, "mnuView");
            // 
            // topPaneToolStripMenuItem
            // 
            this.topPaneToolStripMenuItem.Checked = true;
            this.topPaneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.topPaneToolStripMenuItem.Name = "topPaneToolStripMenuItem";
            resources.ApplyResources(this.topPaneToolStripMenuItem, "topPaneToolStripMenuItem");
            this.topPaneToolStripMenuItem.Click += new System.EventHandler(this.topPaneToolStripMenuItem_Click);
            // 
            // bottomPaneToolStripMenuItem
            // 
            this.bottomPaneToolStripMenuItem.Checked = true;
            this.bottomPaneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bottomPaneToolStripMenuItem.Name = "bottomPaneToolStripMenuItem";
            resources.ApplyResources(this.bottomPaneToolStripMenuItem, "bottomPaneToolStripMenuItem");
            this.bottomPaneToolStripMenuItem.Click += new System.EventHandler(this.bottomPaneToolStripMenuItem_Click);
            // 
            // rightPaneToolStripMenuItem
            // 
            this.rightPaneToolStripMenuItem.Checked = true;
            this.rightPaneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rightPaneToolStripMenuItem.Name = "rightPaneToolStripMenuItem";
            resources.ApplyResources(this.rightPaneToolStripMenuItem, "rightPaneToolStripMenuItem");
            this.rightPaneToolStripMenuItem.Click += new System.EventHandler(this.rightPaneToolStripMenuItem_Click);
            // 
            // mnuTreeNode
            // 
            this.mnuTreeNode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTvCreateNode,
            this.mnuTvEdit,
            this.mnuSeparator8,
            this.mnuTvCut,
            this.mnuTvCopy,
            this.mnuTvPaste,
            this.mnuTvDelete});
            this.mnuTreeNode.Name = "mnuTreeNode";
            resources.ApplyResources(this.mnuTreeNode, "mnuTreeNode");
            this.mnuTreeNode.DropDownOpening += new System.EventHandler(this.mnuTreeNode_DropDownOpening);
            // 
            // mnuTvCreateNode
            // 
            this.mnuTvCreateNode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTvNewNode});
            this.mnuTvCreateNode.Name = "mnuTvCreateNode";
            resources.ApplyResources(this.mnuTvCreateNode, "mnuTvCreateNode");
            // 
            // mnuTvNewNode
            // 
            this.mnuTvNewNode.Name = "mnuTvNewNode";
            resources.ApplyResources(this.mnuTvNewNode, "mnuTvNewNode");
            this.mnuTvNewNode.Click += new System.EventHandler(this.CreateTreeNode);
            // 
            // mnuTvEdit
            // 
            this.mnuTvEdit.Name = "mnuTvEdit";
            resources.ApplyResources(this.mnuTvEdit, "mnuTvEdit");
            this.mnuTvEdit.Click += new System.EventHandler(this.EditTreeNode);
            // 
            // mnuSeparator8
            // 
            this.mnuSeparator8.Name = "mnuSeparator8";
            resources.ApplyResources(this.mnuSeparator8, "mnuSeparator8");
            // 
            // mnuTvCut
            // 
            this.mnuTvCut.Image = UltraWave_Suite.Properties.Resources.cut_f2;
            this.mnuTvCut.Name = "mnuTvCut";
            resources.ApplyResources(this.mnuTvCut, "mnuTvCut");
            this.mnuTvCut.Click += new System.EventHandler(this.CutTreeNode);
            // 
            // mnuTvCopy
            // 
            this.mnuTvCopy.Image = UltraWave_Suite.Properties.Resources.copy_f2;
            this.mnuTvCopy.Name = "mnuTvCopy";
            resources.ApplyResources(this.mnuTvCopy, "mnuTvCopy");
            this.mnuTvCopy.Click += new System.EventHandler(this.CopyTreeNode);
            // 
            // mnuTvPaste
            // 
            this.mnuTvPaste.Image = UltraWave_Suite.Properties.Resources.paste_f2;
            this.mnuTvPaste.Name = "mnuTvPaste";
            resources.ApplyResources(this.mnuTvPaste, "mnuTvPaste");
            this.mnuTvPaste.Click += new System.EventHandler(this.PasteTreeNode);
            // 
            // mnuTvDelete
            // 
            this.mnuTvDelete.Image = UltraWave_Suite.Properties.Resources.cancel_f2;
            this.mnuTvDelete.Name = "mnuTvDelete";
            resources.ApplyResources(this.mnuTvDelete, "mnuTvDelete");
            this.mnuTvDelete.Click += new System.EventHandler(this.DeleteTreeNode);
            // 
            // mnuUtilities
            // 
            this.mnuUtilities.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databseToolStripMenuItem,
            this.mnuSeparator31,
            this.tsmLanguage});
            this.mnuUtilities.Name = "mnuUtilities";
            resources.ApplyResources(this.mnuUtilities, "mnuUtilities");
            // 
            // databseToolStripMenuItem
            // 
            this.databseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backUpToolStripMenuItem,
            this.mnuSeparator21,
            this.restoreDatabaseToolStripMenuItem});
            this.databseToolStripMenuItem.Image = UltraWave_Suite.Properties.Resources.database_32x32x32b;
            this.databseToolStripMenuItem.Name = "databseToolStripMenuItem";
            resources.ApplyResources(this.databseToolStripMenuItem, "databseToolStripMenuItem");
            // 
            // backUpToolStripMenuItem
            // 
            this.backUpToolStripMenuItem.Image = UltraWave_Suite.Properties.Resources.download_f2;
            this.backUpToolStripMenuItem.Name = "backUpToolStripMenuItem";
            resources.ApplyResources(this.backUpToolStripMenuItem, "backUpToolStripMenuItem");
            this.backUpToolStripMenuItem.Click += new System.EventHandler(this.databaseToolStripMenuItem_Click);
            // 
            // mnuSeparator21
            // 
            this.mnuSeparator21.Name = "mnuSeparator21";
            resources.ApplyResources(this.mnuSeparator21, "mnuSeparator21");
            // 
            // restoreDatabaseToolStripMenuItem
            // 
            this.restoreDatabaseToolStripMenuItem.Image = UltraWave_Suite.Properties.Resources.dbrestore;
            this.restoreDatabaseToolStripMenuItem.Name = "restoreDatabaseToolStripMenuItem";
            resources.ApplyResources(this.restoreDatabaseToolStripMenuItem, "restoreDatabaseToolStripMenuItem");
            this.restoreDatabaseToolStripMenuItem.Click += new System.EventHandler(this.databaseToolStripMenuItem1_Click);
            // 
            // mnuSeparator31
            // 
            this.mnuSeparator31.Name = "mnuSeparator31";
            resources.ApplyResources(this.mnuSeparator31, "mnuSeparator31");
            // 
            // tsmLanguage
            // 
            this.tsmLanguage.Name = "tsmLanguage";
            resources.ApplyResources(this.tsmLanguage, "tsmLanguage");
            // 
            // mnuOptions
            // 
            this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDefaultSettings,
            this.basicTrendingGraphToolStripMenuItem1,
            this.mnuSeparator26,
            this.mnuDatabaseSettings});
            this.mnuOptions.Name = "mnuOptions";
            resources.ApplyResources(this.mnuOptions, "mnuOptions");
            // 
            // mnuDefaultSettings
            // 
            this.mnuDefaultSettings.Name = "mnuDefaultSettings";
            resources.ApplyResources(this.mnuDefaultSettings, "mnuDefaultSettings");
            this.mnuDefaultSettings.Click += new System.EventHandler(this.toolStripMenuItem16_Click);
            // 
            // basicTrendingGraphToolStripMenuItem1
            // 
            this.basicTrendingGraphToolStripMenuItem1.Name = "basicTrendingGraphToolStripMenuItem1";
            resources.ApplyResources(this.basicTrendingGraphToolStripMenuItem1, "basicTrendingGraphToolStripMenuItem1");
            this.basicTrendingGraphToolStripMenuItem1.Click += new System.EventHandler(this.basicTrendingGraphToolStripMenuItem1_Click);
            // 
            // mnuSeparator26
            // 
            this.mnuSeparator26.Name = "mnuSeparator26";
            resources.ApplyResources(this.mnuSeparator26, "mnuSeparator26");
            // 
            // mnuDatabaseSettings
            // 
            this.mnuDatabaseSettings.Name = "mnuDatabaseSettings";
            resources.ApplyResources(this.mnuDatabaseSettings, "mnuDatabaseSettings");
            this.mnuDatabaseSettings.Click += new System.EventHandler(this.mnuDatabaseSettings_Click);
            // 
            // mnuDevice
            // 
            this.mnuDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDownloadFromGARRALIA340ToPC,
            this.mnuUploadFromPCToGARRALIA340,
            this.mnuUpdateFirmware});
            this.mnuDevice.Name = "mnuDevice";
            resources.ApplyResources(this.mnuDevice, "mnuDevice");
            // 
            // mnuDownloadFromGARRALIA340ToPC
            // 
            this.mnuDownloadFromGARRALIA340ToPC.Name = "mnuDownloadFromGARRALIA340ToPC";
            resources.ApplyResources(this.mnuDownloadFromGARRALIA340ToPC, "mnuDownloadFromGARRALIA340ToPC");
            this.mnuDownloadFromGARRALIA340ToPC.Click += new System.EventHandler(this.ImportData_GARRALIA340);
            // 
            // mnuUploadFromPCToGARRALIA340
            // 
            this.mnuUploadFromPCToGARRALIA340.Name = "mnuUploadFromPCToGARRALIA340";
            resources.ApplyResources(this.mnuUploadFromPCToGARRALIA340, "mnuUploadFromPCToGARRALIA340");
            this.mnuUploadFromPCToGARRALIA340.Click += new System.EventHandler(this.ExportData_GARRALIA340);
            // 
            // mnuUpdateFirmware
            // 
            this.mnuUpdateFirmware.Name = "mnuUpdateFirmware";
            resources.ApplyResources(this.mnuUpdateFirmware, "mnuUpdateFirmware");
            this.mnuUpdateFirmware.Click += new System.EventHandler(this.updateFirmwareToolStripMenuItem_Click_1);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout,
            this.mnuLicenceSetup,
            this.mnuSeparator17,
            this.checkForUpdatesToolStripMenuItem});
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            resources.ApplyResources(this.mnuAbout, "mnuAbout");
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuLicenceSetup
            // 
            this.mnuLicenceSetup.Name = "mnuLicenceSetup";
            resources.ApplyResources(this.mnuLicenceSetup, "mnuLicenceSetup");
            this.mnuLicenceSetup.Click += new System.EventHandler(this.mnuLicenceSetup_Click);
            // 
            // mnuSeparator17
            // 
            this.mnuSeparator17.Name = "mnuSeparator17";
            resources.ApplyResources(this.mnuSeparator17, "mnuSeparator17");
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            resources.ApplyResources(this.checkForUpdatesToolStripMenuItem, "checkForUpdatesToolStripMenuItem");
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            resources.ApplyResources(this.mnuExit, "mnuExit");
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            // 
            // cntTreeView
            // 
            this.cntTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntAddNew,
            this.mnuSeparator5,
            this.cntEdit,
            this.mnuSeparator2,
            this.cntCut,
            this.cntCopy,
            this.cntCopyAll,
            this.mnuSeparator24,
            this.cntPaste,
            this.mnuSeparator16,
            this.mnuExpandAll,
            this.mnuCollapseAll,
            this.mnuSeparator14,
            this.cntDelete});
            this.cntTreeView.Name = "contextMenuStrip1";
            resources.ApplyResources(this.cntTreeView, "cntTreeView");
            this.cntTreeView.Opening += new System.ComponentModel.CancelEventHandler(this.cntTreeView_Opening);
            // 
            // cntAddNew
            // 
            this.cntAddNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntNewTreeNode});
            this.cntAddNew.Name = "cntAddNew";
            resources.ApplyResources(this.cntAddNew, "cntAddNew");
            // 
            // cntNewTreeNode
            // 
            this.cntNewTreeNode.Name = "cntNewTreeNode";
            resources.ApplyResources(this.cntNewTreeNode, "cntNewTreeNode");
            this.cntNewTreeNode.Click += new System.EventHandler(this.CreateTreeNode);
            // 
            // mnuSeparator5
            // 
            this.mnuSeparator5.Name = "mnuSeparator5";
            resources.ApplyResources(this.mnuSeparator5, "mnuSeparator5");
            // 
            // cntEdit
            // 
            this.cntEdit.Name = "cntEdit";
            resources.ApplyResources(this.cntEdit, "cntEdit");
            this.cntEdit.Click += new System.EventHandler(this.EditTreeNode);
            // 
            // mnuSeparator2
            // 
            this.mnuSeparator2.Name = "mnuSeparator2";
            resources.ApplyResources(this.mnuSeparator2, "mnuSeparator2");
            // 
            // cntCut
            // 
            this.cntCut.Name = "cntCut";
            resources.ApplyResources(this.cntCut, "cntCut");
            this.cntCut.Click += new System.EventHandler(this.CutTreeNode);
            // 
            // cntCopy
            // 
            this.cntCopy.Name = "cntCopy";
            resources.ApplyResources(this.cntCopy, "cntCopy");
            this.cntCopy.Click += new System.EventHandler(this.CopyTreeNode);
            // 
            // cntCopyAll
            // 
            this.cntCopyAll.Name = "cntCopyAll";
            resources.ApplyResources(this.cntCopyAll, "cntCopyAll");
            this.cntCopyAll.Click += new System.EventHandler(this.cntCopyAll_Click);
            // 
            // mnuSeparator24
            // 
            this.mnuSeparator24.Name = "mnuSeparator24";
            resources.ApplyResources(this.mnuSeparator24, "mnuSeparator24");
            // 
            // cntPaste
            // 
            this.cntPaste.Name = "cntPaste";
            resources.ApplyResources(this.cntPaste, "cntPaste");
            this.cntPaste.Click += new System.EventHandler(this.PasteTreeNode);
            // 
            // mnuSeparator16
            // 
            this.mnuSeparator16.Name = "mnuSeparator16";
            resources.ApplyResources(this.mnuSeparator16, "mnuSeparator16");
            // 
            // mnuExpandAll
            // 
            this.mnuExpandAll.Name = "mnuExpandAll";
            resources.ApplyResources(this.mnuExpandAll, "mnuExpandAll");
            this.mnuExpandAll.Click += new System.EventHandler(this.mnuExpandAll_Click);
            // 
            // mnuCollapseAll
            // 
            this.mnuCollapseAll.Name = "mnuCollapseAll";
            resources.ApplyResources(this.mnuCollapseAll, "mnuCollapseAll");
            this.mnuCollapseAll.Click += new System.EventHandler(this.mnuCollapseAll_Click);
            // 
            // mnuSeparator14
            // 
            this.mnuSeparator14.Name = "mnuSeparator14";
            resources.ApplyResources(this.mnuSeparator14, "mnuSeparator14");
            // 
            // cntDelete
            // 
            this.cntDelete.Name = "cntDelete";
            resources.ApplyResources(this.cntDelete, "cntDelete");
            this.cntDelete.Click += new System.EventHandler(this.DeleteTreeNode);
            // 
            // udmDocManager
            // 
            this.udmDocManager.DefaultGroupSettings.SlidingGroupOrientation = Infragistics.Win.UltraWinDock.DefaultableOrientation.Horizontal;
            this.udmDocManager.DefaultGroupSettings.TabLocation = Infragistics.Win.UltraWinDock.Location.Top;
            this.udmDocManager.DefaultGroupSettings.TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio2005;
            dockAreaPane1.DockedBefore = new System.Guid("7069106a-15b1-4441-b35d-061981ca38c6");
            dockAreaPane1.FloatingLocation = new System.Drawing.Point(-88, 496);
            dockableControlPane1.Control = this.utabTopPane;
            dockableControlPane1.FlyoutSize = new System.Drawing.Size(358, -1);
            dockableControlPane1.Key = "dTopPane";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(303, 46, 360, 277);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(358, 630);
            dockAreaPane2.DockedBefore = new System.Guid("6e43caea-9b0a-4d9c-8e24-4da9135671a5");
            dockAreaPane2.FloatingLocation = new System.Drawing.Point(-88, 496);
            dockAreaPane2.Size = new System.Drawing.Size(315, 343);
            dockAreaPane3.DockedBefore = new System.Guid("c8cd2c7b-eeb4-4f52-b204-b5c0e2402e55");
            dockableControlPane2.Control = this.pBottomPane;
            dockableControlPane2.FlyoutSize = new System.Drawing.Size(-1, 310);
            dockableControlPane2.Key = "dBotPane";
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(259, 151, 588, 351);
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
            dockAreaPane3.Size = new System.Drawing.Size(665, 347);
            dockableControlPane3.Closed = true;
            dockableControlPane3.Control = this.pNavMaster;
            dockableControlPane3.Key = "dRightPane";
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(719, 76, 297, 257);
            dockableControlPane3.Size = new System.Drawing.Size(100, 100);
            dockAreaPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3});
            dockAreaPane4.Size = new System.Drawing.Size(184, 630);
            this.udmDocManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4});
            this.udmDocManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.TabGroup;
            this.udmDocManager.HostControl = this;
            this.udmDocManager.SettingsKey = "MainForm.udmDocManager";
            this.udmDocManager.UnpinnedTabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio2005;
            this.udmDocManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.SlidingTabs;
            this.udmDocManager.AfterDockChange += new Infragistics.Win.UltraWinDock.PaneEventHandler(this.udmDocManager_AfterDockChange);
            this.udmDocManager.PaneHidden += new Infragistics.Win.UltraWinDock.PaneHiddenEventHandler(this.udmDocManager_PaneHidden);
            // 
            // _MainFormUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaLeft, "_MainFormUnpinnedTabAreaLeft");
            this._MainFormUnpinnedTabAreaLeft.Name = "_MainFormUnpinnedTabAreaLeft";
            this._MainFormUnpinnedTabAreaLeft.Owner = this.udmDocManager;
            // 
            // _MainFormUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaRight, "_MainFormUnpinnedTabAreaRight");
            this._MainFormUnpinnedTabAreaRight.Name = "_MainFormUnpinnedTabAreaRight";
            this._MainFormUnpinnedTabAreaRight.Owner = this.udmDocManager;
            // 
            // _MainFormUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaTop, "_MainFormUnpinnedTabAreaTop");
            this._MainFormUnpinnedTabAreaTop.Name = "_MainFormUnpinnedTabAreaTop";
            this._MainFormUnpinnedTabAreaTop.Owner = this.udmDocManager;
            // 
            // _MainFormUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaBottom, "_MainFormUnpinnedTabAreaBottom");
            this._MainFormUnpinnedTabAreaBottom.Name = "_MainFormUnpinnedTabAreaBottom";
            this._MainFormUnpinnedTabAreaBottom.Owner = this.udmDocManager;
            // 
            // _MainFormAutoHideControl
            // 
            resources.ApplyResources(this._MainFormAutoHideControl, "_MainFormAutoHideControl");
            this._MainFormAutoHideControl.Name = "_MainFormAutoHideControl";
            this._MainFormAutoHideControl.Owner = this.udmDocManager;
            // 
            // usStateBar
            // 
            resources.ApplyResources(this.usStateBar, "usStateBar");
            this.usStateBar.Name = "usStateBar";
            mPanel0.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            mPanel0.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Marquee;
            mPanel0.Width = 200;
            mPanel0.WrapText = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(mPanel0, "ultraStatusPanel1");
            resources.ApplyResources(mPanel0.KeyStateInfo, "ultraStatusPanel1.KeyStateInfo");
            resources.ApplyResources(mPanel0.ProgressBarInfo, "ultraStatusPanel1.ProgressBarInfo");
            mPanel0.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            mPanel1.Key = "kDBHost";
            mPanel1.MinWidth = 200;
            mPanel1.Padding = new System.Drawing.Size(50, 0);
            mPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Custom;
            mPanel1.Width = 200;
            resources.ApplyResources(mPanel1, "ultraStatusPanel2");
            resources.ApplyResources(mPanel1.KeyStateInfo, "ultraStatusPanel2.KeyStateInfo");
            resources.ApplyResources(mPanel1.ProgressBarInfo, "ultraStatusPanel2.ProgressBarInfo");
            mPanel1.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            appearance17.ForeColor = System.Drawing.Color.RoyalBlue;
            mPanel12.Appearance = appearance17;
            mPanel12.Key = "kDevice";
            resources.ApplyResources(mPanel12, "ultraStatusPanel7");
            resources.ApplyResources(mPanel12.KeyStateInfo, "ultraStatusPanel7.KeyStateInfo");
            resources.ApplyResources(mPanel12.ProgressBarInfo, "ultraStatusPanel7.ProgressBarInfo");
            mPanel12.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel1.Key = "kDate";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Custom;
            ultraStatusPanel1.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Date;
            ultraStatusPanel1.Width = 150;
            resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel3");
            resources.ApplyResources(ultraStatusPanel1.KeyStateInfo, "ultraStatusPanel3.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel1.ProgressBarInfo, "ultraStatusPanel3.ProgressBarInfo");
            ultraStatusPanel1.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel3.Key = "kTime";
            ultraStatusPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Time;
            ultraStatusPanel3.Width = 70;
            resources.ApplyResources(ultraStatusPanel3, "ultraStatusPanel4");
            resources.ApplyResources(ultraStatusPanel3.KeyStateInfo, "ultraStatusPanel4.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel3.ProgressBarInfo, "ultraStatusPanel4.ProgressBarInfo");
            ultraStatusPanel3.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel4.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            ultraStatusPanel4.Width = 40;
            resources.ApplyResources(ultraStatusPanel4, "ultraStatusPanel5");
            resources.ApplyResources(ultraStatusPanel4.KeyStateInfo, "ultraStatusPanel5.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel4.ProgressBarInfo, "ultraStatusPanel5.ProgressBarInfo");
            ultraStatusPanel4.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel5.KeyStateInfo.Key = Infragistics.Win.UltraWinStatusBar.KeyState.CapsLock;
            ultraStatusPanel5.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            ultraStatusPanel5.Width = 50;
            resources.ApplyResources(ultraStatusPanel5, "ultraStatusPanel6");
            resources.ApplyResources(ultraStatusPanel5.KeyStateInfo, "ultraStatusPanel6.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel5.ProgressBarInfo, "ultraStatusPanel6.ProgressBarInfo");
            ultraStatusPanel5.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            this.usStateBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            mPanel0,
            mPanel1,
            mPanel12,
            ultraStatusPanel1,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5});
            // 
            // utmMidiManager
            // 
            this.utmMidiManager.AllowMaximize = true;
            this.utmMidiManager.AllowNestedTabGroups = Infragistics.Win.DefaultableBoolean.True;
            this.utmMidiManager.MdiParent = this;
            this.utmMidiManager.SettingsKey = "MainForm.utmMidiManager";
            this.utmMidiManager.ShowToolTips = false;
            this.utmMidiManager.TabGroupSettings.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.RightTop;
            this.utmMidiManager.ViewStyle = Infragistics.Win.UltraWinTabbedMdi.ViewStyle.Office2007;
            this.utmMidiManager.TabDisplaying += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.utmMidiManager_TabDisplaying);
            this.utmMidiManager.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.utmMidiManager_MouseEnterElement);
            this.utmMidiManager.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.utmMidiManager_MouseLeaveElement);
            // 
            // cntNavPoint
            // 
            this.cntNavPoint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveToolStripMenuItem,
            this.mnuSeparator19,
            this.deleteToolStripMenuItem2});
            this.cntNavPoint.Name = "cntNavPoint";
            resources.ApplyResources(this.cntNavPoint, "cntNavPoint");
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            resources.ApplyResources(this.moveToolStripMenuItem, "moveToolStripMenuItem");
            // 
            // mnuSeparator19
            // 
            this.mnuSeparator19.Name = "mnuSeparator19";
            resources.ApplyResources(this.mnuSeparator19, "mnuSeparator19");
            // 
            // deleteToolStripMenuItem2
            // 
            this.deleteToolStripMenuItem2.Name = "deleteToolStripMenuItem2";
            resources.ApplyResources(this.deleteToolStripMenuItem2, "deleteToolStripMenuItem2");
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // desktopAlert
            // 
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            this.desktopAlert.Appearance = appearance19;
            this.desktopAlert.TreatCaptionAsLink = Infragistics.Win.DefaultableBoolean.False;
            this.desktopAlert.TreatTextAsLink = Infragistics.Win.DefaultableBoolean.False;
            this.desktopAlert.DesktopAlertLinkClicked += new Infragistics.Win.Misc.DesktopAlertLinkClickedHandler(this.desktopAlert_LinkClicked);
            // 
            // windowDockingArea10
            // 
            this.windowDockingArea10.Controls.Add(this.dockableWindow6);
            resources.ApplyResources(this.windowDockingArea10, "windowDockingArea10");
            this.windowDockingArea10.Name = "windowDockingArea10";
            this.windowDockingArea10.Owner = this.udmDocManager;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.utabTopPane);
            resources.ApplyResources(this.dockableWindow6, "dockableWindow6");
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.udmDocManager;
            // 
            // windowDockingArea1
            // 
            resources.ApplyResources(this.windowDockingArea1, "windowDockingArea1");
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.udmDocManager;
            // 
            // windowDockingArea9
            // 
            this.windowDockingArea9.Controls.Add(this.dockableWindow1);
            resources.ApplyResources(this.windowDockingArea9, "windowDockingArea9");
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.udmDocManager;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.pBottomPane);
            resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.udmDocManager;
            // 
            // windowDockingArea6
            // 
            this.windowDockingArea6.Controls.Add(this.dockableWindow2);
            resources.ApplyResources(this.windowDockingArea6, "windowDockingArea6");
            this.windowDockingArea6.Name = "windowDockingArea6";
            this.windowDockingArea6.Owner = this.udmDocManager;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.pNavMaster);
            resources.ApplyResources(this.dockableWindow2, "dockableWindow2");
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.udmDocManager;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._MainFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea6);
            this.Controls.Add(this.windowDockingArea9);
            this.Controls.Add(this.windowDockingArea10);
            this.Controls.Add(this._MainFormUnpinnedTabAreaTop);
            this.Controls.Add(this._MainFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._MainFormUnpinnedTabAreaRight);
            this.Controls.Add(this._MainFormUnpinnedTabAreaLeft);
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.usStateBar);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuMain;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.utpTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utMainTree)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugMeasurementList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utabTopPane)).EndInit();
            this.utabTopPane.ResumeLayout(false);
            this.pBottomPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utBottomPane)).EndInit();
            this.utBottomPane.ResumeLayout(false);
            this.pDavFilter.ResumeLayout(false);
            this.pDavFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDavFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ueBottomPaneGroup)).EndInit();
            this.pNavMaster.ResumeLayout(false);
            this.pNavMaster.PerformLayout();
            this.pNavigation.ResumeLayout(false);
            this.pNavigation.PerformLayout();
            this.cntNavigationPanel.ResumeLayout(false);
            this.cntMeasure.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.cntTreeView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udmDocManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usStateBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMidiManager)).EndInit();
            this.cntNavPoint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.desktopAlert)).EndInit();
            this.windowDockingArea10.ResumeLayout(false);
            this.dockableWindow6.ResumeLayout(false);
            this.windowDockingArea9.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.windowDockingArea6.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
