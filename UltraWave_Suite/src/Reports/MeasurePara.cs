/*
 * Lists the measuring points of the current database as checkable rows and turns the readings of
 * the checked points into a flat list of MeasureDetails rows. The list can be shown in a Crystal
 * report or saved as XML. Load fills the list view and starts a background thread that binds the
 * report to the shared row list. CreateMeasurementList joins that thread before it clears and
 * rebuilds the list, and both the view and export buttons go through it. The row list and the
 * report object are form fields shared by all these paths, so each view or export reflects only
 * the latest rebuild.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using System.Resources;
using System.Threading;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Reports
{
    public partial class MeasurePara : Form
    {
        #region fields

        /// <summary>
        /// Used for the database lookup, for category retrieval at load and per selection, and for
        /// the full path of each node.
        /// </summary>
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        /// <summary>
        /// Replaced for every measuring point inside CreateMeasurementList, so it always points at
        /// the node whose readings are being read at that moment.
        /// </summary>
        private UltraWave_Suite.Measurement.MeasurementBusinessLogic _MeasureManager;
        private UltraWave_Suite.Sensor.SensorBusinessLogic _SensorManager = new UltraWave_Suite.Sensor.SensorBusinessLogic();
        /// <summary>
        /// The one row list for this form: rebuilt by CreateMeasurementList, bound to the report
        /// and serialized on export. The same instance is kept and only cleared, so any holder of a
        /// reference sees the new contents.
        /// </summary>
        private List<MeasureDetails> _MesDetails = new List<MeasureDetails>();
        string NodeIds = string.Empty;
        /// <summary>
        /// A single report instance reused for every view; its data source is set once on the load
        /// thread and again in ShowReport.
        /// </summary>
        repMeasureDetails Rep = new repMeasureDetails();
        /// <summary>
        /// Started in Load; CreateMeasurementList waits on it so the background binding never reads
        /// the list while it is being cleared and refilled.
        /// </summary>
        private Thread _BindThread;
        /// <summary>
        /// Looks up labels by key in the UI culture; keys such as "String3" must exist in this
        /// resource set or GetString returns null.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Reports.ReportStrings", System.Reflection.Assembly.GetExecutingAssembly());
        #endregion

        #region Constructor
        /// <summary>
        /// Only the designer layout runs here; measuring points are loaded in the Load handler, not
        /// in the constructor.
        /// </summary>
        public MeasurePara()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        /// <summary>
        /// The report is shown only when the row list was built; CreateMeasurementList has already
        /// shown a message when it returns false.
        /// </summary>
        private void cmdView_Click(object sender, EventArgs e)
        {
            if (CreateMeasurementList())
            {
                // Runs on the rows just built, even when the selection produced no readings.
                ShowReport();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Expects _MesDetails to have been rebuilt just before. It rebinds the list, then fills
        /// every report parameter: fixed header values first, then column captions taken from
        /// resources, so captions follow the UI culture while dates follow the PC culture.
        /// </summary>
        private void ShowReport()
        {
            // The current database ID is converted to int to fetch its node, whose name is used in
            // the DbName parameter.
            DatabaseNode db = _NodeManager.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
            // Rebinding here makes the report read the rows as they are now rather than the empty
            // list bound at load.
            Rep.SetDataSource(_MesDetails);
            Rep.SetParameterValue("CompanyName", "GARRALIA");
            // DbName is a localized prefix followed directly by the node name, with no separator
            // added in code.
            Rep.SetParameterValue("DbName", _ResManager.GetString("String22", BLShared.CurrentUICulture) + db.NodeName);
            Rep.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
            // "d" is the short date pattern of PCCulture, so 5 March 2016 prints as 3/5/2016 under
            // en-US and 05/03/2016 under fr-FR.
            Rep.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));

            // The parameter names given here must match the names defined in the report; each
            // value is only a caption looked up by key.
            Rep.SetParameterValue("reptitle", _ResManager.GetString("String3", BLShared.CurrentUICulture));
            Rep.SetParameterValue("repdate", _ResManager.GetString("String4", BLShared.CurrentUICulture));
            Rep.SetParameterValue("alarmlevel", _ResManager.GetString("String5", BLShared.CurrentUICulture));

            Rep.SetParameterValue("date", _ResManager.GetString("String6", BLShared.CurrentUICulture));
            Rep.SetParameterValue("time", _ResManager.GetString("String7", BLShared.CurrentUICulture));

            Rep.SetParameterValue("unit", _ResManager.GetString("String8", BLShared.CurrentUICulture));
            Rep.SetParameterValue("rms", _ResManager.GetString("String9", BLShared.CurrentUICulture));
            Rep.SetParameterValue("Temperature", _ResManager.GetString("String10", BLShared.CurrentUICulture));
            Rep.SetParameterValue("Rotation", _ResManager.GetString("String29", BLShared.CurrentUICulture));
            Rep.SetParameterValue("MassFlow", _ResManager.GetString("String30", BLShared.CurrentUICulture));
            Rep.SetParameterValue("peak", _ResManager.GetString("String11", BLShared.CurrentUICulture));
            Rep.SetParameterValue("USMaxRMS", _ResManager.GetString("String23", BLShared.CurrentUICulture));
            Rep.SetParameterValue("USCrestFactor", _ResManager.GetString("String24", BLShared.CurrentUICulture));
            Rep.SetParameterValue("humidity", _ResManager.GetString("String18", BLShared.CurrentUICulture));
            Rep.SetParameterValue("TemperatureDry", _ResManager.GetString("String19", BLShared.CurrentUICulture));

            // Captions for the accelerometer columns, which carry acceleration, crest factor and
            // velocity values.
            Rep.SetParameterValue("rmsAcc", _ResManager.GetString("String25", BLShared.CurrentUICulture));
            Rep.SetParameterValue("peakAcc", _ResManager.GetString("String26", BLShared.CurrentUICulture));
            Rep.SetParameterValue("crestAcc", _ResManager.GetString("String27", BLShared.CurrentUICulture));
            Rep.SetParameterValue("rmsVelo", _ResManager.GetString("String28", BLShared.CurrentUICulture));


            // Captions for the sensor name and the two serial number columns filled per row.
            Rep.SetParameterValue("sensorname", _ResManager.GetString("String12", BLShared.CurrentUICulture));
            Rep.SetParameterValue("senserial", _ResManager.GetString("String13", BLShared.CurrentUICulture));
            Rep.SetParameterValue("garralia170serial", _ResManager.GetString("String14", BLShared.CurrentUICulture));

            // A new non-modal viewer is opened on each click, and every viewer gets the same Rep
            // instance as its source.
            frmReportViewer f = new frmReportViewer();
            f.ReportViewer.ReportSource = Rep;
            f.Show();                      
        }

        /// <summary>
        /// Reads the checked node IDs, fetches those nodes, and for each one picks a reading query
        /// by its sensor group type. Each reading becomes one MeasureDetails row with formatted
        /// values and units. Returns false after a message when nothing is checked or when any step
        /// throws. Returns true otherwise, even if no row was added.
        /// </summary>
        private bool CreateMeasurementList()
        {
            List<string> lstNodeIds = new List<string>();
            // On the first call this waits for the load-time binding to finish; once that thread
            // has ended, Join returns at once.
            if (_BindThread != null)
            {
                _BindThread.Join();
            }
            // Cleared only after the join, so the background bind and this rebuild never touch the
            // list together.
            _MesDetails.Clear();
            try
            {
                // The Tag of each item holds the node ID as text, set in MeasurePara_Load.
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    if (listView1.Items[i].Checked)
                    {
                        lstNodeIds.Add(listView1.Items[i].Tag.ToString());
                    }
                }

                // With no checked item the list stays empty and callers skip both the report and
                // the export.
                if (lstNodeIds.Count == 0)
                {
                    MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture),
                    _ResManager.GetString("String16", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // All checked IDs are passed in one call, and the loop below works on whatever
                // nodes come back.
                List<MeasurementNode> mesNodes = _NodeManager.RetrieveCategories(lstNodeIds.ToArray());
                for (int i = 0; i < mesNodes.Count; i++)
                {
                    // Constructed with this node's ID; every Retrieve call in the switch below
                    // reads readings of this node only.
                    _MeasureManager = new UltraWave_Suite.Measurement.MeasurementBusinessLogic(Convert.ToInt32(mesNodes[i].NodeID));
                    // The group supplies the unit text used by several cases; it comes from the
                    // sensor attached to the node's category.
                    SensorGroup sensorGroup = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(mesNodes[i].CategoryDetail.CategorySensor.SensorGroupID));
                    // Stays empty for nodes without an alarm level, and then per-reading alarm
                    // levels are not read either.
                    string alarmLevel = string.Empty;
                    if (mesNodes[i].AlarmLevel != null)
                    {
                        alarmLevel = mesNodes[i].AlarmLevel.LevelName.ToString();
                    }
                    // Group types not handled below add no rows for this node and raise no error.
                    SensorBusinessLogic.SensorGroups eSensorGroup = mesNodes[i].CategoryDetail.CategorySensor.SensorGroupType;
                    switch (eSensorGroup)
                    {
                        case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                            // Ultrasound basic rows carry four values: prime, measured peak, real
                            // peak and crest factor. The first three use the group unit and the
                            // fourth has no unit. Grease shot count and grease quantity are filled
                            // as well.
                            List<BasicMeasurement> ultrasoundBasicMesurement = null;
                            if (chkDateRange.Checked)
                            {
                                // The range filter is appended to the query as text, with both
                                // dates formatted as day/abbreviated-month/year, so 5 March 2016
                                // becomes "05/Mar/2016". The time of day is dropped, and the upper
                                // bound is midnight at the start of the day after the To date, so
                                // every reading on the To date is included.
                                ultrasoundBasicMesurement = _MeasureManager.RetrieveUltrasoundBasicMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '" +
                                Convert.ToDateTime(dtpToDate.Value.ToString()).AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' order by mes_datetime");
                            }
                            else
                            {
                                // Without the date filter the call takes no argument and returns
                                // the node's unfiltered readings.
                                ultrasoundBasicMesurement = _MeasureManager.RetrieveUltrasoundBasicMeasurements();
                            }
                            for (int p = 0; p < ultrasoundBasicMesurement.Count; p++)
                            {
                                MeasureDetails measureDetails = new MeasureDetails();
                                // The path is looked up again for every reading of the same node,
                                // so all rows of one node carry the same path text.
                                measureDetails.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(mesNodes[i].NodeID));
                                measureDetails.CategoryAlarmLevel = alarmLevel;
                                measureDetails.SensorName = mesNodes[i].CategoryDetail.CategorySensor.SensorName;
                                measureDetails.MeasurementPrimeUnit = sensorGroup.SensorGroupUnit;
                                measureDetails.MeasurementSecondUnit = sensorGroup.SensorGroupUnit;
                                measureDetails.MeasurementThirdUnit = sensorGroup.SensorGroupUnit;
                                measureDetails.MeasurementFourthUnit = "";
                                // The grease unit is set on every ultrasound row, even when the
                                // reading has no grease quantity.
                                measureDetails.MeasurementGreaseQtyUnit = SensorBusinessLogic.GreaseMeasureUnit();

                                // Each optional value is written only when present; a missing
                                // reading leaves that field unset instead of showing zero.
                                if (ultrasoundBasicMesurement[p].MeasuredPrimeValue.HasValue)
                                {
                                    // Rounded to two decimals, then formatted in CurrentCulture,
                                    // so 12.3456 becomes "12.35", or "12,35" in a culture using a
                                    // comma.
                                    measureDetails.PrimeValue = Math.Round(ultrasoundBasicMesurement[p].MeasuredPrimeValue.Value, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (ultrasoundBasicMesurement[p].MeasuredPeakValue.HasValue)
                                {
                                    measureDetails.SecondValue = Math.Round(ultrasoundBasicMesurement[p].MeasuredPeakValue.Value, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (ultrasoundBasicMesurement[p].RealPeakValue.HasValue)
                                {
                                    measureDetails.ThirdValue = Math.Round(ultrasoundBasicMesurement[p].RealPeakValue.Value, 2).ToString(BLShared.CurrentCulture);
                                }

                                if (ultrasoundBasicMesurement[p].CrestFactor.HasValue)
                                {
                                    measureDetails.FourthValue = Math.Round(ultrasoundBasicMesurement[p].CrestFactor.Value, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (ultrasoundBasicMesurement[p].NbGreaseShot.HasValue)
                                {
                                    // The shot count goes through the same two-decimal rounding as
                                    // the measured values.
                                    measureDetails.NbGreaseShotValue = Math.Round(ultrasoundBasicMesurement[p].NbGreaseShot.Value, 2).ToString(BLShared.CurrentCulture);
                                }

                                if (ultrasoundBasicMesurement[p].GreaseQty.HasValue)
                                {
                                    // Grease quantity is formatted without rounding, so all its
                                    // digits reach the report.
                                    measureDetails.GreaseQtyValue = ultrasoundBasicMesurement[p].GreaseQty.Value.ToString(BLShared.CurrentCulture);
                                }

                                // Group marks the kind of row; ultrasound and acoustic rows share
                                // "BasicFull", while the other cases use their own label.
                                measureDetails.Group = "BasicFull";
                                // The reading's alarm level is read only when the node itself has
                                // one; the reading's MeasurementAlarmLevel must then be non-null
                                // or LevelName throws into the catch below.
                                if (mesNodes[i].AlarmLevel != null)
                                {
                                    measureDetails.AlarmLevel = ultrasoundBasicMesurement[p].MeasurementAlarmLevel.LevelName;
                                }
                                // One timestamp is split into two columns: "d" gives the short
                                // date and "t" the short time, both in PCCulture, e.g. 3/5/2016
                                // and 2:07 PM under en-US.
                                measureDetails.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", ultrasoundBasicMesurement[p].MeasuredDateTime);

                                measureDetails.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", ultrasoundBasicMesurement[p].MeasuredDateTime);

                                // Serials are written only when present, using the number's
                                // default text form.
                                if (ultrasoundBasicMesurement[p].SensorSerial.HasValue)
                                {
                                    measureDetails.SensorSerial = ultrasoundBasicMesurement[p].SensorSerial.ToString();
                                }
                                if (ultrasoundBasicMesurement[p].InstrumentSerial.HasValue)
                                {
                                    // The instrument serial goes into the instrument serial column
                                    // of the row.
                                    measureDetails.GARRALIA270Serial = ultrasoundBasicMesurement[p].InstrumentSerial.ToString();
                                }

                                _MesDetails.Add(measureDetails);
                            }
                            break;
                        // Accelerometer rows convert prime and real peak with the acceleration
                        // conversion and the speed with the velocity conversion. Each value is
                        // converted first and then rounded, so the two decimals apply in the
                        // display unit. The crest factor is a ratio and is rounded unconverted.
                        case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                            List<AcceleroStaticMeasurement> AccelerometerBasic = null;
                            if (chkDateRange.Checked)
                            {
                                // Same date filter as the ultrasound case, also ordered by
                                // mes_datetime.
                                AccelerometerBasic = _MeasureManager.RetrieveAcceleroStaticMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '" +
                                Convert.ToDateTime(dtpToDate.Value.ToString()).AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' order by mes_datetime");
                            }
                            else
                            {
                                AccelerometerBasic = _MeasureManager.RetrieveAcceleroStaticMeasurements();
                            }
                            for (int p = 0; p < AccelerometerBasic.Count; p++)
                            {
                                MeasureDetails measureDetails = new MeasureDetails();
                                measureDetails.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(mesNodes[i].NodeID));
                                measureDetails.CategoryAlarmLevel = alarmLevel;
                                measureDetails.SensorName = mesNodes[i].CategoryDetail.CategorySensor.SensorName;
                                measureDetails.MeasurementPrimeUnit = SensorBusinessLogic.AccelerationMeasureUnit();
                                measureDetails.MeasurementSecondUnit = SensorBusinessLogic.AccelerationMeasureUnit();
                                // The third column holds the crest factor, a ratio, so it has no
                                // unit.
                                measureDetails.MeasurementThirdUnit = "";
                                measureDetails.MeasurementFourthUnit = SensorBusinessLogic.VelocityMeasureUnit();

                                if (AccelerometerBasic[p].MeasuredPrimeValue.HasValue)
                                {
                                    double val = AccelerometerBasic[p].MeasuredPrimeValue.Value;
                                    val = MeasurementBusinessLogic.ConvertAccelerationValue(val,false);
                                    measureDetails.PrimeValue = Math.Round(val, 2).ToString(BLShared.CurrentCulture);
                                }
                                // The second value here is the real peak; the measured peak
                                // property is not used for accelerometer rows.
                                if (AccelerometerBasic[p].RealPeakValue.HasValue)
                                {
                                    double val = AccelerometerBasic[p].RealPeakValue.Value;
                                    val = MeasurementBusinessLogic.ConvertAccelerationValue(val, false);
                                    measureDetails.SecondValue = Math.Round(val, 2).ToString(BLShared.CurrentCulture);
                                }

                                if (AccelerometerBasic[p].CrestFactor.HasValue)
                                {
                                    measureDetails.ThirdValue = Math.Round(AccelerometerBasic[p].CrestFactor.Value, 2).ToString(BLShared.CurrentCulture);
                                }

                                if (AccelerometerBasic[p].Speed.HasValue)
                                {
                                    double val = AccelerometerBasic[p].Speed.Value;
                                    val = MeasurementBusinessLogic.ConvertVelocityValue(val, false);
                                    measureDetails.FourthValue = Math.Round(val, 2).ToString(BLShared.CurrentCulture);
                                }
                                measureDetails.Group = "Accelero";
                                if (mesNodes[i].AlarmLevel != null)
                                {
                                    measureDetails.AlarmLevel = AccelerometerBasic[p].MeasurementAlarmLevel.LevelName;
                                }
                                measureDetails.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", AccelerometerBasic[p].MeasuredDateTime);

                                measureDetails.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", AccelerometerBasic[p].MeasuredDateTime);

                                if (AccelerometerBasic[p].SensorSerial.HasValue)
                                {
                                    measureDetails.SensorSerial = AccelerometerBasic[p].SensorSerial.ToString();
                                }
                                if (AccelerometerBasic[p].InstrumentSerial.HasValue)
                                {
                                    measureDetails.GARRALIA270Serial = AccelerometerBasic[p].InstrumentSerial.ToString();
                                }

                                _MesDetails.Add(measureDetails);
                            }
                            break;                        
                        // Acoustic rows carry only the prime value and its group unit. The date
                        // filter here has no "order by" clause, so row order is left to the
                        // retrieval.
                        case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                            List<BasicMeasurement> AcousticsBasic = null;
                            if (chkDateRange.Checked)
                            {
                                AcousticsBasic = _MeasureManager.RetrieveAcousticBasicMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '" +
                                Convert.ToDateTime(dtpToDate.Value.ToString()).AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                AcousticsBasic = _MeasureManager.RetrieveAcousticBasicMeasurements();
                            }
                            for (int p = 0; p < AcousticsBasic.Count; p++)
                            {
                                MeasureDetails measureDetails = new MeasureDetails();
                                measureDetails.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(mesNodes[i].NodeID));
                                measureDetails.CategoryAlarmLevel = alarmLevel;
                                measureDetails.SensorName = mesNodes[i].CategoryDetail.CategorySensor.SensorName;
                                measureDetails.MeasurementPrimeUnit = sensorGroup.SensorGroupUnit;

                                if (AcousticsBasic[p].MeasuredPrimeValue.HasValue)
                                {
                                    measureDetails.PrimeValue = Math.Round(AcousticsBasic[p].MeasuredPrimeValue.Value, 2).ToString(BLShared.CurrentCulture);
                                }
                                measureDetails.Group = "BasicFull";
                                if (mesNodes[i].AlarmLevel != null)
                                {
                                    measureDetails.AlarmLevel = AcousticsBasic[p].MeasurementAlarmLevel.LevelName;
                                }
                                measureDetails.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", AcousticsBasic[p].MeasuredDateTime);

                                measureDetails.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", AcousticsBasic[p].MeasuredDateTime);

                                if (AcousticsBasic[p].SensorSerial.HasValue)
                                {
                                    measureDetails.SensorSerial = AcousticsBasic[p].SensorSerial.ToString();
                                }
                                if (AcousticsBasic[p].InstrumentSerial.HasValue)
                                {
                                    measureDetails.GARRALIA270Serial = AcousticsBasic[p].InstrumentSerial.ToString();
                                }

                                _MesDetails.Add(measureDetails);
                            }
                            break;  
                        // Humidity rows put the converted temperature in the prime value and the
                        // relative humidity in the second value.
                        case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                            List<HumidityMeasurement> HumidityMeasurement = null;
                            if (chkDateRange.Checked)
                            {
                                HumidityMeasurement = _MeasureManager.RetrieveHumidityMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '" +
                                Convert.ToDateTime(dtpToDate.Value.ToString()).AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                HumidityMeasurement = _MeasureManager.RetrieveHumidityMeasurements();
                            }
                            for (int p = 0; p < HumidityMeasurement.Count; p++)
                            {
                                MeasureDetails measureDetails = new MeasureDetails();
                                measureDetails.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(mesNodes[i].NodeID));
                                measureDetails.CategoryAlarmLevel = alarmLevel;
                                measureDetails.SensorName = mesNodes[i].CategoryDetail.CategorySensor.SensorName;
                                measureDetails.MeasurementPrimeUnit = SensorBusinessLogic.TemperatureMeasureUnit();

                                // Keeps the group unit text before the first "-", so "A-B" becomes
                                // "A". The unit text must contain "-" or Substring throws and the
                                // whole build fails through the catch below.
                                measureDetails.MeasurementSecondUnit = sensorGroup.SensorGroupUnit.Substring(0,sensorGroup.SensorGroupUnit.IndexOf("-"));

                                if (HumidityMeasurement[p].MeasuredPrimeValue.HasValue)
                                {
                                    // The temperature is converted with the same conversion as
                                    // temperature rows, then rounded to two decimals.
                                    measureDetails.PrimeValue = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(HumidityMeasurement[p].MeasuredPrimeValue.Value, false), 2).ToString(BLShared.CurrentCulture);
                                }

                                if (HumidityMeasurement[p].MeasuredRelativeHumidityValue.HasValue)
                                {
                                    // Relative humidity is rounded but not converted.
                                    measureDetails.SecondValue = Math.Round(HumidityMeasurement[p].MeasuredRelativeHumidityValue.Value, 2).ToString(BLShared.CurrentCulture);
                                }
                                measureDetails.Group = "Humidity";
                                if (mesNodes[i].AlarmLevel != null)
                                {
                                    measureDetails.AlarmLevel = HumidityMeasurement[p].MeasurementAlarmLevel.LevelName;
                                }
                                measureDetails.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", HumidityMeasurement[p].MeasuredDateTime);

                                measureDetails.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", HumidityMeasurement[p].MeasuredDateTime);

                                if (HumidityMeasurement[p].SensorSerial.HasValue)
                                {
                                    measureDetails.SensorSerial = HumidityMeasurement[p].SensorSerial.ToString();
                                }
                                if (HumidityMeasurement[p].InstrumentSerial.HasValue)
                                {
                                    measureDetails.GARRALIA270Serial = HumidityMeasurement[p].InstrumentSerial.ToString();
                                }

                                _MesDetails.Add(measureDetails);
                            }
                            break;
                        // Temperature rows carry a single value in the configured temperature
                        // unit.
                        case SensorBusinessLogic.SensorGroups.Tempreture:
                            List<TemperatureMeasurement> TemperatureMeasurement = null;
                            if (chkDateRange.Checked)
                            {
                                TemperatureMeasurement = _MeasureManager.RetrieveTemperatureMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '" +
                                Convert.ToDateTime(dtpToDate.Value.ToString()).AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                TemperatureMeasurement = _MeasureManager.RetrieveTemperatureMeasurements();
                            }
                            for (int p = 0; p < TemperatureMeasurement.Count; p++)
                            {
                                MeasureDetails measureDetails = new MeasureDetails();
                                measureDetails.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(mesNodes[i].NodeID));
                                measureDetails.CategoryAlarmLevel = alarmLevel;
                                measureDetails.SensorName = mesNodes[i].CategoryDetail.CategorySensor.SensorName;
                                measureDetails.MeasurementPrimeUnit = SensorBusinessLogic.TemperatureMeasureUnit();

                                if (TemperatureMeasurement[p].MeasuredPrimeValue.HasValue)
                                {
                                    double val = TemperatureMeasurement[p].MeasuredPrimeValue.Value;
                                    // This check is always true inside the Tempreture case, so
                                    // every temperature reading here is converted; humidity rows
                                    // convert their temperature the same way.
                                    if (sensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                                    {
                                        val = MeasurementBusinessLogic.ConvertTemperatureValue(val, false);
                                    }
                                    // Formatted after the conversion, so the two decimals apply to
                                    // the displayed unit.
                                    measureDetails.PrimeValue = Math.Round(val, 2).ToString(BLShared.CurrentCulture);
                                }

                                measureDetails.Group = "Temperature";
                                if (mesNodes[i].AlarmLevel != null)
                                {
                                    measureDetails.AlarmLevel = TemperatureMeasurement[p].MeasurementAlarmLevel.LevelName;
                                }
                                measureDetails.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", TemperatureMeasurement[p].MeasuredDateTime);

                                measureDetails.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", TemperatureMeasurement[p].MeasuredDateTime);

                                if (TemperatureMeasurement[p].SensorSerial.HasValue)
                                {
                                    measureDetails.SensorSerial = TemperatureMeasurement[p].SensorSerial.ToString();
                                }
                                if (TemperatureMeasurement[p].InstrumentSerial.HasValue)
                                {
                                    measureDetails.GARRALIA270Serial = TemperatureMeasurement[p].InstrumentSerial.ToString();
                                }

                                _MesDetails.Add(measureDetails);
                            }
                            break;
                        // RPM rows have no unit text, and their value is only rounded, not
                        // converted.
                        case SensorBusinessLogic.SensorGroups.RPM:
                            List<RPMMeasurement> RPMMeasurement = null;
                            if (chkDateRange.Checked)
                            {
                                RPMMeasurement = _MeasureManager.RetrieveRPMMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '" +
                                Convert.ToDateTime(dtpToDate.Value.ToString()).AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                RPMMeasurement = _MeasureManager.RetrieveRPMMeasurements();
                            }
                            for (int p = 0; p < RPMMeasurement.Count; p++)
                            {
                                MeasureDetails measureDetails = new MeasureDetails();
                                measureDetails.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(mesNodes[i].NodeID));
                                measureDetails.CategoryAlarmLevel = alarmLevel;
                                measureDetails.SensorName = mesNodes[i].CategoryDetail.CategorySensor.SensorName;
                                measureDetails.MeasurementPrimeUnit = "";

                                if (RPMMeasurement[p].MeasuredPrimeValue.HasValue)
                                {
                                    double val = RPMMeasurement[p].MeasuredPrimeValue.Value;

                                    measureDetails.PrimeValue = Math.Round(val, 2).ToString(BLShared.CurrentCulture);
                                }

                                measureDetails.Group = "RPM";
                                if (mesNodes[i].AlarmLevel != null)
                                {
                                    measureDetails.AlarmLevel = RPMMeasurement[p].MeasurementAlarmLevel.LevelName;
                                }
                                measureDetails.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", RPMMeasurement[p].MeasuredDateTime);

                                measureDetails.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", RPMMeasurement[p].MeasuredDateTime);

                                if (RPMMeasurement[p].SensorSerial.HasValue)
                                {
                                    measureDetails.SensorSerial = RPMMeasurement[p].SensorSerial.ToString();
                                }
                                if (RPMMeasurement[p].InstrumentSerial.HasValue)
                                {
                                    measureDetails.GARRALIA270Serial = RPMMeasurement[p].InstrumentSerial.ToString();
                                }

                                _MesDetails.Add(measureDetails);
                            }
                            break;
                        // Mass flow rows use the group unit and the value is only rounded.
                        case SensorBusinessLogic.SensorGroups.MassFlow:
                            List<MFLMeasurement> MassMeasurement = null;
                            if (chkDateRange.Checked)
                            {
                                MassMeasurement = _MeasureManager.RetrieveMassFlowMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '" +
                                Convert.ToDateTime(dtpToDate.Value.ToString()).AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                MassMeasurement = _MeasureManager.RetrieveMassFlowMeasurements();
                            }
                            for (int p = 0; p < MassMeasurement.Count; p++)
                            {
                                MeasureDetails measureDetails = new MeasureDetails();
                                measureDetails.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(mesNodes[i].NodeID));
                                measureDetails.CategoryAlarmLevel = alarmLevel;
                                measureDetails.SensorName = mesNodes[i].CategoryDetail.CategorySensor.SensorName;
                                measureDetails.MeasurementPrimeUnit = sensorGroup.SensorGroupUnit;

                                if (MassMeasurement[p].MeasuredPrimeValue.HasValue)
                                {
                                    double val = MassMeasurement[p].MeasuredPrimeValue.Value;

                                    measureDetails.PrimeValue = Math.Round(val, 2).ToString(BLShared.CurrentCulture);
                                }

                                measureDetails.Group = "MFL";
                                if (mesNodes[i].AlarmLevel != null)
                                {
                                    measureDetails.AlarmLevel = MassMeasurement[p].MeasurementAlarmLevel.LevelName;
                                }
                                measureDetails.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", MassMeasurement[p].MeasuredDateTime);

                                measureDetails.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", MassMeasurement[p].MeasuredDateTime);

                                if (MassMeasurement[p].SensorSerial.HasValue)
                                {
                                    measureDetails.SensorSerial = MassMeasurement[p].SensorSerial.ToString();
                                }
                                if (MassMeasurement[p].InstrumentSerial.HasValue)
                                {
                                    measureDetails.GARRALIA270Serial = MassMeasurement[p].InstrumentSerial.ToString();
                                }

                                _MesDetails.Add(measureDetails);
                            }
                            break;
                    }
                }
                // Reached even when the checked nodes produced no readings; callers then show or
                // save an empty list.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one part-way through a node, is shown with its message.
                // Rows added before the failure stay in _MesDetails.
                MessageBox.Show(ex.Message,_ResManager.GetString("String17",BLShared.CurrentUICulture),MessageBoxButtons.OK,MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Fills the list view with every non-extended measuring point of the current database, all
        /// checked. It then sets both date pickers to the PC culture, applies the To-date minimum
        /// and starts the background report binding.
        /// </summary>
        private void MeasurePara_Load(object sender, EventArgs e)
        {           

            // All measuring points of the current database are loaded once; the list is not
            // refreshed while the form stays open.
            List<MeasurementNode> MeasuringPoints = _NodeManager.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));          
            for (int i = 0; i < MeasuringPoints.Count; i++)
            {
                // Extended nodes never appear in the list, so they can never be selected for the
                // report or export.
                if (!MeasuringPoints[i].IsExtended)
                {                    
                    ListViewItem item = new ListViewItem();
                    item.Text = MeasuringPoints[i].NodeName;
                    // The ID is stored as text; CreateMeasurementList reads it back with ToString
                    // and passes the strings on unchanged.
                    item.Tag = MeasuringPoints[i].NodeID.ToString();                    
                    ListViewItem.ListViewSubItem sbitem = new ListViewItem.ListViewSubItem();
                    // The second column shows the node's full path; its width follows the form
                    // through MeasurePara_Resize.
                    sbitem.Text = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(MeasuringPoints[i].NodeID));
                    item.SubItems.Add(sbitem);
                    // Every point starts checked, so viewing without changes covers all listed
                    // points.
                    item.Checked = true;
                    listView1.Items.Add(item);
                }                  
            }

            // The pickers use the same PCCulture as the report's date and time columns, so dates
            // read the same in both places.
            this.dtpFromDate.FormatProvider = BLShared.PCCulture;
            this.dtpToDate.FormatProvider = BLShared.PCCulture;
            // Applied once here so the To date starts no earlier than the From date, before the
            // user changes anything.
            SetMinimumDate();
            // Binds the still-empty row list on another thread; CreateMeasurementList joins this
            // thread before the list is first cleared.
            _BindThread = new Thread(new ThreadStart(SetDataSource)) { Name = "REP", Priority = ThreadPriority.Normal };
            _BindThread.Start();
        }
        /// <summary>
        /// Runs on _BindThread and only passes the shared list to the report.
        /// </summary>
        private void SetDataSource()
        {
            Rep.SetDataSource(_MesDetails);
        }

        /// <summary>
        /// The date pickers can be used only while the box is checked, and CreateMeasurementList
        /// reads them only in that state.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            groupBox1.Enabled = chkDateRange.Checked;
        }

        /// <summary>
        /// Builds the rows first, so an empty selection or a failed build stops before the save
        /// dialog opens. After a confirmed file name the list is rebuilt and the whole list is
        /// written as XML.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (CreateMeasurementList())
            {
                saveFileDialog1.DefaultExt = "xml";
                // Proceeds only when the dialog returns OK with a non-empty file name.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK && saveFileDialog1.FileName != string.Empty)
                {
                    CreateMeasurementList();
                    try
                    {
                        // Serializes the List<MeasureDetails> type, so the file holds one root
                        // element with one child element per row.
                        System.Xml.Serialization.XmlSerializer writer =
                new System.Xml.Serialization.XmlSerializer(typeof(List<MeasureDetails>));
                        //Path to file
                        TextWriter file = new StreamWriter(saveFileDialog1.FileName);
                        writer.Serialize(file, _MesDetails);
                        file.Close();
                    }
                    catch (Exception ex)
                    {
                        // Write errors are shown with the same caption key as build errors and do
                        // not close the form.
                        MessageBox.Show(ex.Message, _ResManager.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so Escape closes the form even while a child control has
        /// focus.
        /// </summary>
        private void MeasurePara_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Wraps any error with the form and handler names and rethrows it to the caller.
                throw new GARRALIAException(ex.Message, "MeasurePara", "MeasurePara_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void MeasurePara_Resize(object sender, EventArgs e)
        {
            // The path column fills the remaining width: a 600-pixel form with a 150-pixel first
            // column gives 600 - 150 - 20 = 430.
            listView1.Columns[1].Width = this.Width - listView1.Columns[0].Width - 20;
        }

        /// <summary>
        /// Each change of the From date reapplies the minimum on the To picker; errors are logged,
        /// not shown.
        /// </summary>
        private void dtpFromDate_ValueChanged(object sender,EventArgs e)
        {
            try
            {
                SetMinimumDate();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
       }

        /// <summary>
        /// Keeps the To date no earlier than the From date. To is moved up first, so it already
        /// meets the minimum when MinDate is then set to From. For example, From on the 10th and To
        /// on the 5th makes To the 10th with minimum the 10th. The comparison uses full DateTime
        /// values, time of day included.
        /// </summary>
        private void SetMinimumDate()
        {
            try
            {
                if (dtpToDate.DateTime < dtpFromDate.DateTime)
                {
                    dtpToDate.DateTime = dtpFromDate.DateTime;
                }
                dtpToDate.MinDate = dtpFromDate.DateTime;  
            }
            catch (Exception ex)
            {
                // A failure is only logged, leaving both pickers at whatever values they hold at
                // that point.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);              
            }
        }
        #endregion
    }
}
