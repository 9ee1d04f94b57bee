/*
 * Lets the user pick dynamic sensors and an optional date range, lists the wave files attached to
 * the matching measurements, and writes the checked ones as files into a chosen folder. Sensor
 * views are loaded into _ExtViews and shown in uvlExtList. The keys of the checked sensors drive
 * the measurement query that fills _WaveList, which in turn feeds the grouped list in
 * ulvWavefiles. Export maps the checked list items back to measurements through their wave file
 * IDs, fetches each file's content and writes it to disk while advancing the progress bar. Sensors
 * must be listed before measurements are queried, and _WaveList must be filled before the list
 * view or export list is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Views.Sensor;
using IO = System.IO;

namespace UltraWave_Suite.Measurement
{
    public partial class frmExportWavefiles : Form
    {
        /// <summary>
        /// Measurements with an attached wave file, as found by the last LoadWavefiles call.
        /// FillWavefilesList and LoadExportList both read it, so it must be refreshed first for
        /// either of them to reflect the current sensor and date choice.
        /// </summary>
        private List<MeasurementBase> _WaveList = new List<MeasurementBase>();

        /// <summary>
        /// Sensor views loaded by LoadDynamicSensors. FillDynamicSensorList rebuilds uvlExtList
        /// from this cached list on every filter change without going back to the business layer.
        /// </summary>
        private List<SensorView> _ExtViews = new List<SensorView>();

        public frmExportWavefiles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Queries measurements for the sensors currently checked in uvlExtList and keeps only
        /// those with a wave file attached. The checked items' keys are the sensor SoftIDs set in
        /// FillDynamicSensorList, so the sensor list must be filled first; otherwise the filter is
        /// built from an empty or stale list.
        /// </summary>
        private void LoadWavefiles()
        {
            try
            {
                List<string> alFilter = new List<string>();
                for (int i = 0; i < uvlExtList.CheckedItems.Count; i++)
                {
                    alFilter.Add(uvlExtList.CheckedItems[i].Key);
                }

                List<MeasurementBase> alMeas = new List<MeasurementBase>();
                // Cleared before querying so that repeated Apply clicks replace the list instead
                // of appending duplicates.
                _WaveList.Clear();

                // The date editors are used only when the range checkbox is ticked; otherwise the
                // query covers all dates for the chosen sensors.
                if (ucApplyDateRange.Checked)
                    alMeas = MeasurementBusinessLogic.RetrieveMeasurements(alFilter, Convert.ToDateTime(dtpFromDate.Value), Convert.ToDateTime(dtpToDate.Value));
                else
                    alMeas = MeasurementBusinessLogic.RetrieveMeasurements(alFilter);
                // Only two measurement types are kept. ExtendedMeasurement is tested first, and
                // AcceleroDynamicMeasurement only when that cast fails. Any other type, or one
                // with no attached file, is dropped.
                foreach (MeasurementBase mbMeas in alMeas)
                {
                    ExtendedMeasurement extMeas = mbMeas as ExtendedMeasurement;
                    AcceleroDynamicMeasurement accDynMeas = null;

                    if (extMeas != null)
                    {
                        if (extMeas.AttachedWaveFile != null)
                            _WaveList.Add(extMeas);
                    }
                    else
                    {
                        accDynMeas = mbMeas as AcceleroDynamicMeasurement;

                        if (accDynMeas != null)
                        {
                            if (accDynMeas.AttachedWaveFile != null)
                                _WaveList.Add(accDynMeas);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "LoadWavefiles()");
            }
        }

        /// <summary>
        /// Rebuilds ulvWavefiles from _WaveList without querying the store again, applying a
        /// sensor-name filter and a timestamp filter. Each filter string is split into keywords by
        /// BLShared.GetFilterKeywords. A measurement passes a filter when any of its keywords
        /// occurs in the target text (case-sensitive Contains); when both filters are non-empty it
        /// must pass both. For example, keywords "Pump" and "Fan" accept a sensor named "Fan 2". In
        /// a culture that shows times as 14:05, adding a timestamp keyword "14:" also requires the
        /// formatted time to contain "14:".
        /// </summary>
        private void FillWavefilesList(string FilterSensor, string FilterTimeStamp)
        {
            try
            {
                // Only items are cleared here. Groups keyed by SoftID stay in ulvWavefiles.Groups
                // and are reused on the next fill.
                ulvWavefiles.Items.Clear();

                List<string> alFilterSensor = BLShared.GetFilterKeywords(FilterSensor);
                List<string> alFilterTimeStamp = BLShared.GetFilterKeywords(FilterTimeStamp);

                foreach (MeasurementBase mbMeas in _WaveList)
                {
                    ExtendedMeasurement extMeas = mbMeas as ExtendedMeasurement;

                    if (extMeas != null)
                    {
                        if (extMeas.AttachedWaveFile != null)
                        {
                            bool isInFilter = true;
                            // The three branches cover both filters, only the sensor filter, and
                            // only the timestamp filter. With neither set, isInFilter stays true
                            // and every entry is shown.
                            if (alFilterSensor.Count > 0 && alFilterTimeStamp.Count > 0)
                            {
                                // The timestamp text is the short date and short time in PCCulture
                                // joined by a space. It is the same text shown in the kTimeStamp
                                // column, so what the user types is matched against what they see.
                                string datestring = string.Format(BLShared.PCCulture, "{0:d}", extMeas.MeasuredDateTime);
                                string timestring = string.Format(BLShared.PCCulture, "{0:t}", extMeas.MeasuredDateTime);
                                string ts = datestring + " " + timestring;

                                var resultsSensor = from c in alFilterSensor
                                                    where extMeas.Sensor.SensorName.Contains(c)
                                                    select c;

                                var resultsTimeStamp = from c in alFilterTimeStamp
                                                       where ts.Contains(c)
                                                       select c;

                                // Count() == 0 means no keyword matched. The two tests are joined
                                // with OR, so failing either one excludes the entry.
                                if (resultsSensor.Count() == 0 || resultsTimeStamp.Count() == 0)
                                    isInFilter = false;
                            }
                            else if (alFilterSensor.Count > 0)
                            {
                                var resultsSensor = from c in alFilterSensor
                                                    where extMeas.Sensor.SensorName.Contains(c)
                                                    select c;

                                if (resultsSensor.Count() == 0)
                                    isInFilter = false;
                            }
                            else if (alFilterTimeStamp.Count > 0)
                            {
                                string datestring = string.Format(BLShared.PCCulture, "{0:d}", extMeas.MeasuredDateTime);
                                string timestring = string.Format(BLShared.PCCulture, "{0:t}", extMeas.MeasuredDateTime);
                                string ts = datestring + " " + timestring;
                                var resultsTimeStamp = from c in alFilterTimeStamp
                                                       where ts.Contains(c)
                                                       select c;

                                if (resultsTimeStamp.Count() == 0)
                                    isInFilter = false;
                            }

                            if (isInFilter)
                            {
                                Infragistics.Win.UltraWinListView.UltraListViewGroup ulvGroup = null;
                                // Items are grouped by sensor SoftID, with the sensor name as the
                                // group caption. The group is created for the first measurement of
                                // that sensor and looked up by key afterwards.
                                if (!ulvWavefiles.Groups.Exists(extMeas.Sensor.SoftID))
                                {
                                    ulvGroup = new Infragistics.Win.UltraWinListView.UltraListViewGroup();
                                    ulvGroup.Key = extMeas.Sensor.SoftID;
                                    ulvGroup.Text = extMeas.Sensor.SensorName;
                                    ulvWavefiles.Groups.Add(ulvGroup);
                                }
                                else
                                    ulvGroup = ulvWavefiles.Groups[extMeas.Sensor.SoftID];

                                Infragistics.Win.UltraWinListView.UltraListViewSubItem uvlSampleRate = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                                uvlSampleRate.Value = extMeas.AttachedWaveFile.SampleRate;

                                Infragistics.Win.UltraWinListView.UltraListViewSubItem uvlNumberOfSamples = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                                uvlNumberOfSamples.Value = extMeas.AttachedWaveFile.NumberOfSamples;

                                Infragistics.Win.UltraWinListView.UltraListViewSubItem uvlBitsPerSample = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                                uvlBitsPerSample.Value = extMeas.AttachedWaveFile.BitsPerSample;

                                string datestring = string.Format(BLShared.PCCulture, "{0:d}", extMeas.MeasuredDateTime);
                                string timestring = string.Format(BLShared.PCCulture, "{0:t}", extMeas.MeasuredDateTime);
                                Infragistics.Win.UltraWinListView.UltraListViewSubItem uvlTS = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                                uvlTS.Value = datestring + " " + timestring;

                                // The sub-item order matches the SubItemColumns added in the
                                // designer: sample rate, number of samples, bits per sample,
                                // timestamp.
                                Infragistics.Win.UltraWinListView.UltraListViewSubItem[] uvlSubItems = { uvlSampleRate, uvlNumberOfSamples, uvlBitsPerSample, uvlTS };
                                Infragistics.Win.UltraWinListView.UltraListViewItem uvlItem = new Infragistics.Win.UltraWinListView.UltraListViewItem(extMeas.AttachedWaveFile.WaveFileName, uvlSubItems);
                                // The item key is the wave file ID as text. LoadExportList finds
                                // the measurement again through this key, so both places must
                                // format the ID the same way.
                                uvlItem.Key = extMeas.AttachedWaveFile.WaveFileID.ToString();
                                uvlItem.Value = extMeas.AttachedWaveFile.WaveFileName;
                                // New items start checked, so by default an export takes every
                                // entry currently visible.
                                uvlItem.CheckState = CheckState.Checked;
                                ulvWavefiles.Items.Add(uvlItem);
                                // The group is assigned after the item has been added to the list
                                // view's Items.
                                uvlItem.Group = ulvGroup;
                            }
                        }
                    }
                    else
                    {
                        // Applies the same filtering and item building as the ExtendedMeasurement
                        // branch above, here to AcceleroDynamicMeasurement. A change to one branch
                        // needs the same change in the other.
                        AcceleroDynamicMeasurement accDynMeas = mbMeas as AcceleroDynamicMeasurement;

                        if (accDynMeas != null)
                        {
                            if (accDynMeas.AttachedWaveFile != null)
                            {
                                bool isInFilter = true;
                                if (alFilterSensor.Count > 0 && alFilterTimeStamp.Count > 0)
                                {
                                    string datestring = string.Format(BLShared.PCCulture, "{0:d}", accDynMeas.MeasuredDateTime);
                                    string timestring = string.Format(BLShared.PCCulture, "{0:t}", accDynMeas.MeasuredDateTime);
                                    string ts = datestring + " " + timestring;

                                    var resultsSensor = from c in alFilterSensor
                                                        where accDynMeas.Sensor.SensorName.Contains(c)
                                                        select c;

                                    var resultsTimeStamp = from c in alFilterTimeStamp
                                                           where ts.Contains(c)
                                                           select c;

                                    if (resultsSensor.Count() == 0 || resultsTimeStamp.Count() == 0)
                                        isInFilter = false;
                                }
                                else if (alFilterSensor.Count > 0)
                                {
                                    var resultsSensor = from c in alFilterSensor
                                                        where accDynMeas.Sensor.SensorName.Contains(c)
                                                        select c;

                                    if (resultsSensor.Count() == 0)
                                        isInFilter = false;
                                }
                                else if (alFilterTimeStamp.Count > 0)
                                {
                                    string datestring = string.Format(BLShared.PCCulture, "{0:d}", accDynMeas.MeasuredDateTime);
                                    string timestring = string.Format(BLShared.PCCulture, "{0:t}", accDynMeas.MeasuredDateTime);
                                    string ts = datestring + " " + timestring;
                                    var resultsTimeStamp = from c in alFilterTimeStamp
                                                           where ts.Contains(c)
                                                           select c;

                                    if (resultsTimeStamp.Count() == 0)
                                        isInFilter = false;
                                }

                                if (isInFilter)
                                {
                                    Infragistics.Win.UltraWinListView.UltraListViewGroup ulvGroup = null;
                                    if (!ulvWavefiles.Groups.Exists(accDynMeas.Sensor.SoftID))
                                    {
                                        ulvGroup = new Infragistics.Win.UltraWinListView.UltraListViewGroup();
                                        ulvGroup.Key = accDynMeas.Sensor.SoftID;
                                        ulvGroup.Text = accDynMeas.Sensor.SensorName;
                                        ulvWavefiles.Groups.Add(ulvGroup);
                                    }
                                    else
                                        ulvGroup = ulvWavefiles.Groups[accDynMeas.Sensor.SoftID];

                                    Infragistics.Win.UltraWinListView.UltraListViewSubItem uvlSampleRate = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                                    uvlSampleRate.Value = accDynMeas.AttachedWaveFile.SampleRate;

                                    Infragistics.Win.UltraWinListView.UltraListViewSubItem uvlNumberOfSamples = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                                    uvlNumberOfSamples.Value = accDynMeas.AttachedWaveFile.NumberOfSamples;

                                    Infragistics.Win.UltraWinListView.UltraListViewSubItem uvlBitsPerSample = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                                    uvlBitsPerSample.Value = accDynMeas.AttachedWaveFile.BitsPerSample;

                                    string datestring = string.Format(BLShared.PCCulture, "{0:d}", accDynMeas.MeasuredDateTime);
                                    string timestring = string.Format(BLShared.PCCulture, "{0:t}", accDynMeas.MeasuredDateTime);
                                    Infragistics.Win.UltraWinListView.UltraListViewSubItem uvlTS = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                                    uvlTS.Value = datestring + " " + timestring;

                                    Infragistics.Win.UltraWinListView.UltraListViewSubItem[] uvlSubItems = { uvlSampleRate, uvlNumberOfSamples, uvlBitsPerSample, uvlTS };
                                    Infragistics.Win.UltraWinListView.UltraListViewItem uvlItem = new Infragistics.Win.UltraWinListView.UltraListViewItem(accDynMeas.AttachedWaveFile.WaveFileName, uvlSubItems);
                                    uvlItem.Key = accDynMeas.AttachedWaveFile.WaveFileID.ToString();
                                    uvlItem.Value = accDynMeas.AttachedWaveFile.WaveFileName;
                                    uvlItem.CheckState = CheckState.Checked;
                                    ulvWavefiles.Items.Add(uvlItem);
                                    uvlItem.Group = ulvGroup;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "FillWavefilesList(string FilterSensor, string FilterTimeStamp)");
            }
        }

        /// <summary>
        /// Fetches all extended sensor views through SensorBusinessLogic into _ExtViews. It runs
        /// only from the Load handler, so the list is not refreshed while the form stays open.
        /// </summary>
        private void LoadDynamicSensors()
        {
            try
            {
                SensorBusinessLogic sblSensor = new SensorBusinessLogic();
                _ExtViews = sblSensor.RetrieveExtendedSensorViews();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "LoadDynamicSensors()");
            }
        }

        /// <summary>
        /// Rebuilds uvlExtList from _ExtViews, showing only sensors whose name contains at least
        /// one keyword of Filter, or all sensors when Filter yields no keywords. Of those, only two
        /// kinds are listed. The SoftIDs "0x0E01" and "0x0E02" get the suffix "(DY-Rw)". Sensors
        /// for which IsSensorDynamicHeterodyned returns true, except "0x0339", get "(DY-Ht)". All
        /// others are left out.
        /// </summary>
        private void FillDynamicSensorList(string Filter)
        {
            try
            {
                uvlExtList.Items.Clear();
                List<string> alFilter = BLShared.GetFilterKeywords(Filter);
                for (int i = 0; i < _ExtViews.Count; i++)
                {
                    bool isInFilter = true;
                    if (alFilter.Count > 0)
                    {
                        var results = from c in alFilter
                                      where _ExtViews[i].SensorName.Contains(c)
                                      select c;

                        if (results.Count() == 0)
                            isInFilter = false;
                    }

                    if (isInFilter)
                    {
                        if (_ExtViews[i].SoftID == "0x0E01" || _ExtViews[i].SoftID == "0x0E02")
                        {
                            Infragistics.Win.UltraWinListView.UltraListViewItem uvlItem = new Infragistics.Win.UltraWinListView.UltraListViewItem();
                            // The key is the SoftID, which LoadWavefiles passes as the sensor
                            // filter; the suffixed Value is for display only.
                            uvlItem.Key = _ExtViews[i].SoftID;
                            uvlItem.Value = _ExtViews[i].SensorName + "(DY-Rw)";
                            // Checked by default, so the first load queries measurements for every
                            // listed sensor. Each rebuild checks all visible sensors again, which
                            // discards earlier unchecks.
                            uvlItem.CheckState = CheckState.Checked;
                            uvlExtList.Items.Add(uvlItem);
                        }
                        else if (Sensor.Sensor.IsSensorDynamicHeterodyned(_ExtViews[i].SoftID) && _ExtViews[i].SoftID != "0x0339")
                        {
                            Infragistics.Win.UltraWinListView.UltraListViewItem uvlItem = new Infragistics.Win.UltraWinListView.UltraListViewItem();
                            uvlItem.Key = _ExtViews[i].SoftID;
                            uvlItem.Value = _ExtViews[i].SensorName + "(DY-Ht)";
                            uvlItem.CheckState = CheckState.Checked;
                            uvlExtList.Items.Add(uvlItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "FillDynamicSensorList(string Filter)");
            }
        }

        /// <summary>
        /// Collects the measurements whose wave file IDs match the keys of the items checked in
        /// ulvWavefiles. It walks all of _WaveList, but entries hidden by a filter have no list
        /// item and so no checked key. The result follows the order of _WaveList, not the list
        /// view.
        /// </summary>
        private List<MeasurementBase> LoadExportList()
        {
            try
            {
                List<string> alf = new List<string>();
                for (int i = 0; i < ulvWavefiles.CheckedItems.Count; i++)
                {
                    alf.Add(ulvWavefiles.CheckedItems[i].Key);
                }
                List<MeasurementBase> alMeas = new List<MeasurementBase>();

                foreach (MeasurementBase mbMeas in _WaveList)
                {
                    ExtendedMeasurement extMeas = mbMeas as ExtendedMeasurement;
                    if (extMeas != null)
                    {
                        // The ID is turned into text the same way as in FillWavefilesList, so the
                        // comparison with the item keys lines up.
                        if (alf.Contains(extMeas.AttachedWaveFile.WaveFileID.ToString()))
                        {
                            alMeas.Add(mbMeas);
                        }
                    }
                    else
                    {
                        AcceleroDynamicMeasurement accDynMeas = mbMeas as AcceleroDynamicMeasurement;
                        if (accDynMeas != null)
                        {
                            if (alf.Contains(accDynMeas.AttachedWaveFile.WaveFileID.ToString()))
                            {
                                alMeas.Add(mbMeas);
                            }
                        }
                    }
                }
                return alMeas;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "LoadExportList()");
            }
        }

        /// <summary>
        /// Writes each selected wave file into the folder named in txtFolder, showing progress and
        /// then a success or nothing-selected message. The content of each file is fetched anew
        /// through RetrieveWaveFile, using the measurement's category and measurement IDs.
        /// </summary>
        private void Export()
        {
            try
            {
                List<MeasurementBase> alMeasurements = LoadExportList();

                // The bar runs from 0 to the number of files, so each finished file advances it by
                // one. With three files it shows 1, 2 and 3 after each write.
                pbExport.Maximum = alMeasurements.Count;
                pbExport.Minimum = 0;
                pbExport.Value = 0;
                pbExport.Visible = true;
                pbExport.Update();

                string Folder = txtFolder.Text.Trim();
                if (alMeasurements.Count > 0)
                {
                    for (int i = 0; i < alMeasurements.Count; i++)
                    {
                        WaveFile wfWaveFile = MeasurementBusinessLogic.RetrieveWaveFile(alMeasurements[i].CategoryID.Value, alMeasurements[i].MeasurementID.Value);

                        // A file with no stream is skipped without a message but still advances
                        // the progress bar.
                        if (wfWaveFile.WaveFileStream != null)
                        {
                            // The name starts with the measurement time in CurrentCulture. Spaces
                            // become underscores, and ':', '/' and '\\' become dots; for example,
                            // 14:05:00 becomes 14.05.00. An underscore and the stored wave file
                            // name follow. Two measurements with the same time and file name map
                            // to the same path, and FileMode.Create overwrites an existing file.
                            string strFilename = Folder + "\\" + alMeasurements[i].MeasuredDateTime.ToString(BLShared.CurrentCulture).Replace(" ", "_").Replace(":", ".").Replace("/", ".").Replace("\\", ".") + "_" + wfWaveFile.WaveFileName;

                            using (IO.Stream stream = wfWaveFile.WaveFileStream)
                            {
                                // Rewinding makes the read start at the first byte, wherever the
                                // stream was left. The content is read into one buffer sized by
                                // the stream length cast to int.
                                stream.Position = 0;
                                byte[] buffer = new byte[(int)stream.Length];
                                stream.Read(buffer, 0, (int)stream.Length);

                                IO.FileStream ofsStream = new IO.FileStream(strFilename, IO.FileMode.Create, IO.FileAccess.Write);
                                ofsStream.Write(buffer, 0, (int)stream.Length);
                                ofsStream.Flush();
                                ofsStream.Close();
                                // The stream is closed and the reference cleared inside the using
                                // block; leaving the block then disposes the same stream object
                                // again.
                                wfWaveFile.WaveFileStream.Close();
                                wfWaveFile.WaveFileStream = null;
                            }
                        }

                        wfWaveFile = null;

                        // A full collection runs after every file, letting that file's byte buffer
                        // be reclaimed before the next one is read.
                        GC.Collect();

                        pbExport.Value = i + 1;
                        pbExport.Update();
                    }

                    MessageBox.Show(_ResManager.GetString("String27", BLShared.CurrentUICulture), _ResManager.GetString("String28", BLShared.CurrentUICulture),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Shown when no wave file item is checked.
                    MessageBox.Show(_ResManager.GetString("String29", BLShared.CurrentUICulture), _ResManager.GetString("String30", BLShared.CurrentUICulture),
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "Export()");
            }
            finally
            {
                // Runs on success and failure alike, hiding the bar and resetting its range for
                // the next export.
                pbExport.Maximum = 0;
                pbExport.Minimum = 0;
                pbExport.Value = 0;
                pbExport.Visible = false;
                pbExport.Update();
            }
        }

        #region Form Events

        /// <summary>
        /// Sets the date editors to the PC culture format, then runs the four load steps in
        /// dependency order: sensor views, sensor list, the measurement query (which reads the
        /// sensors just checked), and the wave file list. The editors receive today's date only
        /// after that first query has run.
        /// </summary>
        private void frmExportWavefiles_Load(object sender, EventArgs e)
        {
            try
            {
                dtpFromDate.FormatProvider = BLShared.PCCulture;
                dtpToDate.FormatProvider = BLShared.PCCulture;

                LoadDynamicSensors();
                FillDynamicSensorList(string.Empty);
                LoadWavefiles();
                FillWavefilesList(string.Empty, string.Empty);
                dtpFromDate.Value = DateTime.Today;
                dtpToDate.Value = DateTime.Today;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "frmExportWavefiles_Load(object sender, EventArgs e)");
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Re-queries with the current sensor selection and date range, then reapplies the wave
        /// filters typed on the first tab. It switches to that tab so the result is in view.
        /// </summary>
        private void cmdApply_Click(object sender, EventArgs e)
        {
            try
            {
                LoadWavefiles();
                FillWavefilesList(textBoxFilterWave.Text.Trim(), txtFilterWaveTs.Text.Trim());
                utExportWavefiles.Tabs[0].Selected = true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "cmdApply_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The chosen path goes into txtFolder, which is read-only, so this dialog is the only way
        /// to set the export folder. Cancelling the dialog keeps the previous path.
        /// </summary>
        private void cmdFolder_Click(object sender, EventArgs e)
        {
            try
            {
                fbgPath.Description = _ResManager.GetString("String31", BLShared.CurrentUICulture);

                if (fbgPath.ShowDialog() == DialogResult.OK)
                {
                    txtFolder.Text = fbgPath.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "cmdFolder_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The date editors and their label are enabled only while the range applies, matching the
        /// check LoadWavefiles makes.
        /// </summary>
        private void ucApplyDateRange_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                dtpFromDate.Enabled = ucApplyDateRange.Checked;
                dtpToDate.Enabled = ucApplyDateRange.Checked;
                ultraLabel2.Enabled = ucApplyDateRange.Checked;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "ucApplyDateRange_CheckedChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// An empty or whitespace-only folder path shows a warning instead of exporting. Close and
        /// Export are disabled for the duration of the export. The finally block re-enables them on
        /// every path, including errors.
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtFolder.Text.Trim() != string.Empty)
                {
                    cmdClose.Enabled = false;
                    ultraButton1.Enabled = false;

                    Export();
                }
                else
                {
                    MessageBox.Show(_ResManager.GetString("String32", BLShared.CurrentUICulture), _ResManager.GetString("String33", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "Export_Click(object sender, EventArgs e)");
            }
            finally
            {
                cmdClose.Enabled = true;
                ultraButton1.Enabled = true;
            }
        }

        /// <summary>
        /// Because KeyPreview is set in the designer, the form sees Ctrl+F before its child
        /// controls do. The key opens the filter panel of the active tab (index 0 for wave files,
        /// index 1 for sensors) and moves focus to that panel's text box.
        /// </summary>
        private void frmExportWavefiles_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F && e.Control)
                {
                    if (utExportWavefiles.ActiveTab.Index == 0)
                    {
                        panelFilterWave.Visible = true;
                        textBoxFilterWave.Focus();
                    }
                    else if (utExportWavefiles.ActiveTab.Index == 1)
                    {
                        panelFilterSensor.Visible = true;
                        textBoxFilterSensor.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmExportWavefiles", "frmExportWavefiles_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Shows the alternate close-filter icon while the pointer is over the button; the matching
        /// MouseLeave handler restores the normal icon.
        /// </summary>
        private void CloseFilterButtonWave_MouseEnter(object sender, EventArgs e)
        {
            CloseFilterButtonWave.Appearance.Image = UltraWave_Suite.Properties.Resources.cancel_f2;
        }

        private void CloseFilterButtonWave_MouseLeave(object sender, EventArgs e)
        {
            CloseFilterButtonWave.Appearance.Image = UltraWave_Suite.Properties.Resources.cancel;
        }

        /// <summary>
        /// Same hover swap as for the wave filter button, here for the sensor filter's close
        /// button.
        /// </summary>
        private void CloseFilterButtonSensor_MouseEnter(object sender, EventArgs e)
        {
            CloseFilterButtonSensor.Appearance.Image = UltraWave_Suite.Properties.Resources.cancel_f2;
        }

        private void CloseFilterButtonSensor_MouseLeave(object sender, EventArgs e)
        {
            CloseFilterButtonSensor.Appearance.Image = UltraWave_Suite.Properties.Resources.cancel;
        }

        /// <summary>
        /// Hiding the panel does not clear the filter text, so the sensor list stays filtered until
        /// that text changes again.
        /// </summary>
        private void CloseFilterButtonSensor_Click(object sender, EventArgs e)
        {
            panelFilterSensor.Visible = false;
            uvlExtList.Focus();
        }

        /// <summary>
        /// Hiding the panel keeps both wave filter texts, so the list stays filtered until one of
        /// them changes.
        /// </summary>
        private void CloseFilterButtonWave_Click(object sender, EventArgs e)
        {
            panelFilterWave.Visible = false;
            ulvWavefiles.Focus();
        }

        /// <summary>
        /// Refilters on every keystroke from the cached _ExtViews. Since rebuilt items start
        /// checked, earlier unchecks are lost whenever the filter changes.
        /// </summary>
        private void textBoxFilterSensor_TextChanged(object sender, EventArgs e)
        {
            FillDynamicSensorList(textBoxFilterSensor.Text.Trim());
        }

        /// <summary>
        /// The designer wires both the sensor-name box and the timestamp box to this handler, so a
        /// change in either refilters with both current texts.
        /// </summary>
        private void textBoxFilterWave_TextChanged(object sender, EventArgs e)
        {
            FillWavefilesList(textBoxFilterWave.Text.Trim(),txtFilterWaveTs.Text.Trim());
        }

        #endregion

        private void ultraTabPageControl2_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
