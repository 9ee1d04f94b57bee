/*
 * Turns a sensor group, a category ID and a limit choice into a SQL ordering or filter fragment,
 * fetches the matching measurements through MeasurementBusinessLogic, and flattens them into a
 * DataTable with one row per measurement. GetGraphLayerData builds the fragment and assigns the
 * shared _MeasureManager, then hands the fragment to one private fill method per sensor group.
 * Each fill method adds the date column first and adds a value column only once some measurement
 * actually carries that value. Stored values are rounded to two decimals, and some pass through
 * MeasurementBusinessLogic conversion helpers first. The fill methods rely on _MeasureManager
 * being set, so they are reached only through GetGraphLayerData.
 */
#region Library

using System;
using System.Data;
using UltraWave_Suite.Database;
using UltraWave_Suite.Sensor;
using System.Collections.Generic;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.MeasurementParameter;

#endregion

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    /// <summary>
    /// Data-access class for trend graph layers. GetGraphLayerData is its only public member, and
    /// every other method here is a private helper it calls.
    /// </summary>
    public class StaticTrendDataAccess : DataAccess
    {
        #region Class Members
        /// <summary>
        /// Replaced on every GetGraphLayerData call with a manager bound to that call's CategoryID.
        /// The fill methods read it instead of taking it as a parameter, so an instance should not
        /// serve overlapping calls.
        /// </summary>
        private MeasurementBusinessLogic _MeasureManager;
        #endregion

        /// <summary>
        /// Returns a new table for each call. An unhandled CategoryType gives an empty table with
        /// no columns. LimitValue is read only for Most_Recent (a row count) and Date_Range (two
        /// dates joined by a comma). Other limit types ignore it and return all rows, oldest first.
        /// </summary>
        public DataTable GetGraphLayerData(SensorBusinessLogic.SensorGroups CategoryType, int CategoryID, MesParaBusinessLogic.MeasurementLimits LimitType, string LimitValue)
        {
            DataTable LayerData = null;
            // The fragment is passed unchanged to the Retrieve method, so its text decides both
            // ordering and row selection.
            string FilterCondition = string.Empty;
            switch (LimitType)
            {
                // Sorting descending before the limit keeps the newest N measurements, so this
                // table is ordered newest first. Every other branch sorts ascending.
                case MesParaBusinessLogic.MeasurementLimits.Most_Recent:
                    int RecentCount;
                    // For example, "25" gives "order by mes_datetime desc limit 25". Non-numeric
                    // text such as "all" fails TryParse and drops the limit, so every row is
                    // returned, newest first. A parsed number is appended exactly as parsed, with
                    // no range check.
                    if (int.TryParse(LimitValue, out RecentCount))
                        FilterCondition = "order by mes_datetime desc limit " + RecentCount;
                    else
                        FilterCondition = "order by mes_datetime desc";
                    break;
                case MesParaBusinessLogic.MeasurementLimits.Date_Range:
                    // Used as the fallback when either date fails to parse. In that case the range
                    // is ignored, and all measurements come back in ascending order rather than an
                    // error being raised.
                    FilterCondition = "order by mes_datetime";
                    DateTime StartDate;
                    DateTime EndDate;
                    // LimitValue must hold "start,end", both in "dd/MMM/yyyy HH:mm:ss" with
                    // current-culture month names, split at the first comma. Without a comma,
                    // Substring(0, -1) throws ArgumentOutOfRangeException, and a null LimitValue
                    // throws before parsing.
                    if (DateTime.TryParseExact(LimitValue.Substring(0, LimitValue.IndexOf(",")), "dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out StartDate)
                        && DateTime.TryParseExact(LimitValue.Substring(LimitValue.IndexOf(",") + 1), "dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out EndDate))
                    {
                        // Compares only the calendar date of mes_datetime, so both end days count
                        // in full. For example, 01/Mar/2020 10:00:00 to 05/Mar/2020 08:00:00 gives
                        // the range 2020-03-01 to 2020-03-05 and includes a 23:59 reading on the
                        // fifth. Invariant culture keeps the digits fixed. Unlike the other
                        // branches, this fragment begins with "and" rather than "order by".
                        FilterCondition = "and date(mes_datetime) >='" + StartDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "' and date(mes_datetime) <= '" + EndDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "' order by mes_datetime";
                    }
                    break;
                default:
                    // Ascending order with no limit, applied to every limit type other than
                    // Most_Recent and Date_Range.
                    FilterCondition = "order by mes_datetime";
                    break;
            }
            // The table is created before the dispatch, so callers always get a non-null result
            // even when no case below matches.
            LayerData = new DataTable();
            // Must be assigned before any fill method runs, because every fill method calls into
            // it.
            _MeasureManager = new MeasurementBusinessLogic(CategoryID);
            // Each case maps one sensor group to its own fill method. Groups not listed fall
            // through and leave LayerData with no columns and no rows.
            switch (CategoryType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    FillUltrasoundExtendedData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    FillAcceleroDynamicData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    FillAccousticExtendedData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    FillTempretureData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    FillRPMData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    FillMassFlowBasicData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    FillHumidityData(LayerData, FilterCondition);
                    break;
            }
            return LayerData;
        }

        /// <summary>
        /// The date column is always added first, so it always exists, even when no measurement is
        /// returned. Each value column is added the first time any measurement has that value.
        /// Column order therefore follows first appearance: if the first row has only a peak,
        /// USMaxRMS comes before USRMS. An empty list gives a table with only the date column.
        /// </summary>
        private void FillUltrasoundExtendedData(DataTable LayerData, string FilterCondition)
        {
            List<ExtendedMeasurement> LayerMeasures = _MeasureManager.RetrieveUltrasoundExtendedMeasurements(FilterCondition);
            LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int LoopCounter = 0; LoopCounter < LayerMeasures.Count; LoopCounter++)
            {
                DataRow NewLayerDataRow = LayerData.NewRow();
                // The text is written into a DateTime column, so the DataRow has to convert it
                // back to DateTime. Sub-second precision is lost in the round trip.
                NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = LayerMeasures[LoopCounter].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                // A missing value leaves the cell as DBNull. When a column is added partway
                // through the loop, rows already added also hold DBNull in it.
                if (LayerMeasures[LoopCounter].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.USRMS.ToString(), typeof(double));
                    }
                    // Math.Round with two digits, for example 12.3456 becomes 12.35. No unit
                    // conversion is applied to ultrasound values.
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.USRMS.ToString()] = Math.Round(LayerMeasures[LoopCounter].MeasuredPrimeValue.Value, 2);
                }
                if (LayerMeasures[LoopCounter].MeasuredPeakValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()] = Math.Round(LayerMeasures[LoopCounter].MeasuredPeakValue.Value, 2);
                }
                // RealPeakValue feeds USPeak. This column is filled only here and not in the
                // acoustic method, which uses the same measurement type.
                if (LayerMeasures[LoopCounter].RealPeakValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.USPeak.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.USPeak.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.USPeak.ToString()] = Math.Round(LayerMeasures[LoopCounter].RealPeakValue.Value, 2);
                }
                if (LayerMeasures[LoopCounter].CrestFactor.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()] = Math.Round(LayerMeasures[LoopCounter].CrestFactor.Value, 2);
                }
                LayerData.Rows.Add(NewLayerDataRow);
            }
        }

        /// <summary>
        /// Uses the same lazy column pattern as the ultrasound method, but with vibration columns.
        /// Acceleration values and speed pass through MeasurementBusinessLogic conversion helpers
        /// before rounding, while the crest factor is stored as read.
        /// </summary>
        private void FillAcceleroDynamicData(DataTable LayerData, string FilterCondition)
        {
            List<AcceleroDynamicMeasurement> LayerMeasures = _MeasureManager.RetrieveAcceleroDynamicMeasurements(FilterCondition);
            LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int LoopCounter = 0; LoopCounter < LayerMeasures.Count; LoopCounter++)
            {
                DataRow NewLayerDataRow = LayerData.NewRow();
                NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = LayerMeasures[LoopCounter].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (LayerMeasures[LoopCounter].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString(), typeof(double));
                    }
                    // The value is converted first and rounded afterwards, so the two decimals
                    // apply to the converted unit, not the stored one.
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(LayerMeasures[LoopCounter].MeasuredPrimeValue.Value, false), 2);
                }
                if (LayerMeasures[LoopCounter].RealPeakValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(LayerMeasures[LoopCounter].RealPeakValue.Value, false), 2);
                }
                if (LayerMeasures[LoopCounter].CrestFactor.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString(), typeof(double));
                    }
                    // The crest factor skips ConvertAccelerationValue and is only rounded.
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()] = Math.Round(LayerMeasures[LoopCounter].CrestFactor.Value, 2);
                }
                // Speed is converted with ConvertVelocityValue and stored under VibVeloRMS, so
                // this table mixes acceleration and velocity columns.
                if (LayerMeasures[LoopCounter].Speed.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(LayerMeasures[LoopCounter].Speed.Value, false), 2);
                }
                LayerData.Rows.Add(NewLayerDataRow);
            }
        }

        /// <summary>
        /// Retrieves ExtendedMeasurement items and writes them to the same USRMS, USMaxRMS and
        /// USCrestFactor columns as the ultrasound method, so both groups produce matching column
        /// names. RealPeakValue is not read here, so this table never has a USPeak column.
        /// </summary>
        private void FillAccousticExtendedData(DataTable LayerData, string FilterCondition)
        {
            List<ExtendedMeasurement> LayerMeasures = _MeasureManager.RetrieveAcousticExtendedMeasurements(FilterCondition);
            LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int LoopCounter = 0; LoopCounter < LayerMeasures.Count; LoopCounter++)
            {
                DataRow NewLayerDataRow = LayerData.NewRow();
                NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = LayerMeasures[LoopCounter].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (LayerMeasures[LoopCounter].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.USRMS.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.USRMS.ToString()] = Math.Round(LayerMeasures[LoopCounter].MeasuredPrimeValue.Value, 2);
                }
                if (LayerMeasures[LoopCounter].MeasuredPeakValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()] = Math.Round(LayerMeasures[LoopCounter].MeasuredPeakValue.Value, 2);
                }
                if (LayerMeasures[LoopCounter].CrestFactor.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()] = Math.Round(LayerMeasures[LoopCounter].CrestFactor.Value, 2);
                }
                LayerData.Rows.Add(NewLayerDataRow);
            }

        }

        /// <summary>
        /// Produces up to two value columns per row. The prime value becomes HumidityDryTemp and
        /// the relative humidity becomes HumidityRel.
        /// </summary>
        private void FillHumidityData(DataTable LayerData, string FilterCondition)
        {
            List<HumidityMeasurement> LayerMeasures = _MeasureManager.RetrieveHumidityMeasurements(FilterCondition);
            LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int LoopCounter = 0; LoopCounter < LayerMeasures.Count; LoopCounter++)
            {
                DataRow NewLayerDataRow = LayerData.NewRow();
                NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = LayerMeasures[LoopCounter].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (LayerMeasures[LoopCounter].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString(), typeof(double));
                    }
                    // The dry temperature goes through ConvertTemperatureValue, the same helper
                    // the temperature group uses, before rounding.
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(LayerMeasures[LoopCounter].MeasuredPrimeValue.Value, false), 2);
                }
                if (LayerMeasures[LoopCounter].MeasuredRelativeHumidityValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString(), typeof(double));
                    }
                    // Relative humidity is only rounded and is not converted.
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()] = Math.Round(LayerMeasures[LoopCounter].MeasuredRelativeHumidityValue.Value, 2);
                }
                LayerData.Rows.Add(NewLayerDataRow);
            }
        }

        /// <summary>
        /// Produces at most one value column, TemperatureValue, from the prime value after
        /// ConvertTemperatureValue. A result with no prime values leaves only the date column, with
        /// rows holding dates alone.
        /// </summary>
        private void FillTempretureData(DataTable LayerData, string FilterCondition)
        {
            List<TemperatureMeasurement> LayerMeasures = _MeasureManager.RetrieveTemperatureMeasurements(FilterCondition);
            LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int LoopCounter = 0; LoopCounter < LayerMeasures.Count; LoopCounter++)
            {
                DataRow NewLayerDataRow = LayerData.NewRow();
                NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = LayerMeasures[LoopCounter].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (LayerMeasures[LoopCounter].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(LayerMeasures[LoopCounter].MeasuredPrimeValue.Value, false), 2);
                }
                LayerData.Rows.Add(NewLayerDataRow);
            }
        }

        /// <summary>
        /// Produces at most one value column, RPMValue, holding the prime value rounded to two
        /// decimals with no conversion.
        /// </summary>
        private void FillRPMData(DataTable LayerData, string FilterCondition)
        {
            List<RPMMeasurement> LayerMeasures = _MeasureManager.RetrieveRPMMeasurements(FilterCondition);
            LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int LoopCounter = 0; LoopCounter < LayerMeasures.Count; LoopCounter++)
            {
                DataRow NewLayerDataRow = LayerData.NewRow();
                NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = LayerMeasures[LoopCounter].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (LayerMeasures[LoopCounter].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.RPMValue.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()] = Math.Round(LayerMeasures[LoopCounter].MeasuredPrimeValue.Value, 2);
                }
                LayerData.Rows.Add(NewLayerDataRow);
            }

        }

        /// <summary>
        /// Produces at most one value column, MFLValue, from the mass flow prime value, rounded to
        /// two decimals and not converted.
        /// </summary>
        private void FillMassFlowBasicData(DataTable LayerData, string FilterCondition)
        {
            List<MFLMeasurement> LayerMeasures = _MeasureManager.RetrieveMassFlowMeasurements(FilterCondition);
            LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int LoopCounter = 0; LoopCounter < LayerMeasures.Count; LoopCounter++)
            {
                DataRow NewLayerDataRow = LayerData.NewRow();
                NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = LayerMeasures[LoopCounter].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (LayerMeasures[LoopCounter].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StaticTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()))
                    {
                        LayerData.Columns.Add(StaticTrendBusinessLogic.LayerDataColumns.MFLValue.ToString(), typeof(double));
                    }
                    NewLayerDataRow[StaticTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()] = Math.Round(LayerMeasures[LoopCounter].MeasuredPrimeValue.Value, 2);
                }
                // Every measurement adds a row, even one with no values, so the row count always
                // equals the number of retrieved measurements.
                LayerData.Rows.Add(NewLayerDataRow);
            }
        }
    }
}
