/*
 * Builds the data table for one chart layer. GetGraphLayerData turns a limit type and its text
 * value into an SQL fragment for ordering, row count or a date bound. It then creates a
 * MeasurementBusinessLogic for the category and hands the fragment and a new table to one fill
 * method chosen by sensor group. Each fill method asks that manager for its measurement list, adds
 * a DateTime MeasureDate column, and writes one row per measurement. Each value column is added
 * the first time a measurement carries that value. Column names come from
 * StatTrendBusinessLogic.LayerDataColumns, which is how the business layer finds MeasureDate
 * afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UltraWave_Suite.SystemConfig;
using System.Collections.Generic;
using UltraWave_Suite.Database;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.GreaseGun;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.Event;

namespace UltraWave_Suite.Basic_Trending
{
    public class StatTrendDataAccess : DataAccess
    {
        #region Atributes
        /// <summary>
        /// GetGraphLayerData replaces this on each call before any fill method runs, and every fill
        /// method reads it, so the fill methods depend on that order.
        /// </summary>
        private MeasurementBusinessLogic _MeasureManager;
        #endregion

        #region Methods

        /// <summary>
        /// Always returns a table, never null; a sensor group without a case here yields an empty
        /// table with no columns. Rows keep the order the fragment asks for: newest first for
        /// Most_Recent, oldest first otherwise.
        /// </summary>
        public DataTable GetGraphLayerData(SensorBusinessLogic.SensorGroups CategoryType,int CategoryID,MesParaBusinessLogic.MeasurementLimits LimitType, string LimitValue)
        {
            DataTable LayerData = null;
            string FilterCondition = string.Empty;

            #region Building the Filter Condition
            switch (LimitType)
            {
                case MesParaBusinessLogic.MeasurementLimits.Most_Recent:
                    int _RecentCount;
                    // With LimitValue "20" the fragment is "order by mes_datetime desc limit 20".
                    // Text that is not an integer drops the limit, so every row comes back newest
                    // first.
                    FilterCondition = "order by mes_datetime desc" + (int.TryParse(LimitValue, out _RecentCount) ? " limit " + _RecentCount : string.Empty);
                    break;
                case MesParaBusinessLogic.MeasurementLimits.Date_Range:
                    // LimitValue holds start and end split at the first comma, each in the
                    // dd/MMM/yyyy HH:mm:ss pattern; the null provider means month names are read
                    // with the current culture. Without a comma IndexOf returns -1 and Substring
                    // throws ArgumentOutOfRangeException.
                    DateTime _StartDate = DateTime.ParseExact(LimitValue.Substring(0,LimitValue.IndexOf(",")),@"dd/MMM/yyyy HH:mm:ss",null);
                    DateTime _EndDate = DateTime.ParseExact(LimitValue.Substring(LimitValue.IndexOf(",") +1), @"dd/MMM/yyyy HH:mm:ss", null);
                    // Only the calendar day of each bound is kept and both ends are inclusive. An
                    // end bound at 08:00 still includes measurements later that same day. Dates
                    // are written as yyyy-MM-dd in the invariant culture, the same form that
                    // date() yields.
                    FilterCondition = "and date(mes_datetime) >='" + _StartDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "' and date(mes_datetime) <= '" + _EndDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "' order by mes_datetime";
                    break;
                case MesParaBusinessLogic.MeasurementLimits.From_Event:
                    // LimitValue is read as an event ID and the event is loaded here. The strict >
                    // on the day part excludes measurements taken on the event's own day.
                    EventBusinessLogic EventManager = new EventBusinessLogic();
                    UltraWave_Suite.Event.Event _SelectedEvent = EventManager.RetrieveEvent(Convert.ToInt32(LimitValue));
                    FilterCondition = "and date(mes_datetime) >'" + _SelectedEvent.EventDateTime.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "' order by mes_datetime";
                    break;
                default:
                    // Any other limit, including All, gives every row oldest first.
                    FilterCondition = "order by mes_datetime";
                    break;

            }
            #endregion
            LayerData = new DataTable();
            // Created with the category ID; the fill methods below read their measurements through
            // it.
            _MeasureManager = new MeasurementBusinessLogic(CategoryID);

            #region Fill Table With Data According to Category Type
            // The sensor group, not the limit, decides which measurement list is read and which
            // value columns can appear.
            switch (CategoryType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    //Columns V_RMS ,V_PP=,P_PP_RMS,E_PP_RMS=, CrestFactor, if Wave type is grease then Grease 
                    FillUltrasoundBasicData(LayerData, FilterCondition);
                    break;

                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    //Columns  Acc_RMS, Acc_PP, Acc_Cr_Factor, if Velocity enabled then V_RMS
                    FillAcceleroBasicData(LayerData, FilterCondition);
                    break;
               
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    //Columns: V_RMS ,V_PP=,P_PP_RMS,E_PP_RMS=, CrestFactor
                    FillAccousticBasicData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    //Column Temperature
                    FillTempretureData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    //Column: RPM
                    FillRPMData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    //Column:MFL
                    FillMassFlowBasicData(LayerData, FilterCondition);
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    //Column:Temperature , relative Humidity
                    FillHumidityData(LayerData, FilterCondition);
                    break;
            } 
            #endregion

            return LayerData;

        }

        /// <summary>
        /// Every measurement gives a row, even when all its values are null; such a row holds only
        /// the date. A value column is added the first time a measurement has that value. Rows
        /// added before that hold DBNull in it, and a column no measurement fills never appears.
        /// </summary>
        private void FillUltrasoundBasicData(DataTable LayerData, string FilterCondition)
        {
            List<BasicMeasurement> _MeasurmentList = _MeasureManager.RetrieveUltrasoundBasicMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));

            //Fill Data table with machine basic measurement
            for (int i = 0; i < _MeasurmentList.Count; i++)
            {
                DataRow NewRow = LayerData.NewRow();
                // The date is written as text without fractions of a second. Because the column is
                // typed DateTime, the DataTable converts it back to a date when it is set.
                NewRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = _MeasurmentList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                if (_MeasurmentList[i].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString(), typeof(double));
                    }
                    // Rounded to two decimals with Math.Round's default mode, so 12.3456 becomes
                    // 12.35.
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()] = Math.Round((double)_MeasurmentList[i].MeasuredPrimeValue, 2);
                }
                if (_MeasurmentList[i].MeasuredPeakValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString(), typeof(double));
                    }
                    // MeasuredPeakValue goes to USMaxRMS and RealPeakValue to USPeak; they are
                    // separate fields of the measurement.
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()] = Math.Round((double)_MeasurmentList[i].MeasuredPeakValue, 2);
                }
                if (_MeasurmentList[i].RealPeakValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()] = Math.Round((double)_MeasurmentList[i].RealPeakValue, 2);
                }
                if (_MeasurmentList[i].CrestFactor.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()] = Math.Round((double)_MeasurmentList[i].CrestFactor, 2);
                }
                // Grease quantity needs both a shot count and a gun. A row missing either leaves
                // this column empty for that row.
                if (_MeasurmentList[i].NbGreaseShot.HasValue && _MeasurmentList[i].GreaseGun != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString(), typeof(double));
                    }

                    // The gun is looked up by ID on each qualifying row to read its amount per
                    // half stroke.
                    GreaseGun.GreaseGun _UsedGun = GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(_MeasurmentList[i].GreaseGun.GreaseGunID));
                    // Number of shots times the amount per half stroke, for example 4 shots at 3
                    // gives 12. The product is rounded to two decimals.
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()] = Math.Round(Convert.ToDouble(_MeasurmentList[i].NbGreaseShot.Value) * Convert.ToDouble(_UsedGun.AmountOfGreaseHalfStroke), 2);
                }
                LayerData.Rows.Add(NewRow);
            }
        }

        /// <summary>
        /// Uses the same row and column scheme as the ultrasound fill, but acceleration and
        /// velocity values pass through unit conversions before rounding.
        /// </summary>
        private void FillAcceleroBasicData(DataTable LayerData, string FilterCondition)
        {
            List<AcceleroStaticMeasurement> _MeasurmentList = _MeasureManager.RetrieveAcceleroStaticMeasurements(FilterCondition);

            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));

            //Fill Data table with machine basic measurement
            for (int i = 0; i < _MeasurmentList.Count; i++)
            {
                DataRow NewRow = LayerData.NewRow();
                NewRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = _MeasurmentList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                if (_MeasurmentList[i].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString(), typeof(double));
                    }
                    // The conversion is applied first and its result rounded, so a converted
                    // 0.4567 is stored as 0.46.
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()] = Math.Round((double)(MeasurementBusinessLogic.ConvertAccelerationValue((double)_MeasurmentList[i].MeasuredPrimeValue, false)), 2);

                }
                if (_MeasurmentList[i].RealPeakValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()] = Math.Round((double)(MeasurementBusinessLogic.ConvertAccelerationValue((double)_MeasurmentList[i].RealPeakValue, false)), 2);

                }
                if (_MeasurmentList[i].CrestFactor.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString(), typeof(double));
                    }
                    // Crest factor is stored without conversion, unlike the RMS and peak values
                    // above.
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()] = Math.Round((double)_MeasurmentList[i].CrestFactor, 2);
                }
                // The velocity column appears only when some measurement carries Speed; its value
                // goes through ConvertVelocityValue.
                if (_MeasurmentList[i].Speed.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()] = Math.Round((double)(MeasurementBusinessLogic.ConvertVelocityValue((double)_MeasurmentList[i].Speed, false)), 2);
                }
                LayerData.Rows.Add(NewRow);
            }
        }

        /// <summary>
        /// Writes acoustic values into the same USRMS, USMaxRMS and USCrestFactor columns that
        /// ultrasound layers use, so both kinds are read by the same names. There is no USPeak or
        /// grease column here.
        /// </summary>
        private void FillAccousticBasicData(DataTable LayerData, string FilterCondition)
        {
            List<BasicMeasurement> _MeasurmentList = _MeasureManager.RetrieveAcousticBasicMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));

            //Fill Data table with machine basic measurement
            for (int i = 0; i < _MeasurmentList.Count; i++)
            {
                DataRow NewRow = LayerData.NewRow();
                NewRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = _MeasurmentList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                if (_MeasurmentList[i].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()] = Math.Round((double)_MeasurmentList[i].MeasuredPrimeValue, 2);
                }
                if (_MeasurmentList[i].MeasuredPeakValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()] = Math.Round((double)_MeasurmentList[i].MeasuredPeakValue, 2);
                }
                if (_MeasurmentList[i].CrestFactor.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()] = Math.Round((double)_MeasurmentList[i].CrestFactor, 2);
                }
                LayerData.Rows.Add(NewRow);
            }
        }

        private void FillHumidityData(DataTable LayerData, string FilterCondition)
        {

            List<HumidityMeasurement> _MeasurmentList = _MeasureManager.RetrieveHumidityMeasurements(FilterCondition);

            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));

            //Fill Data table with machine basic measurement
            for (int i = 0; i < _MeasurmentList.Count; i++)
            {
                DataRow NewRow = LayerData.NewRow();
                NewRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = _MeasurmentList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                // Dry temperature goes through the same temperature conversion as the temperature
                // fill before rounding.
                if (_MeasurmentList[i].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()] = Math.Round((double)(MeasurementBusinessLogic.ConvertTemperatureValue((double)_MeasurmentList[i].MeasuredPrimeValue, false)), 2);

                }
                // Relative humidity is rounded as read, with no conversion.
                if (_MeasurmentList[i].MeasuredRelativeHumidityValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()] = Math.Round((double)_MeasurmentList[i].MeasuredRelativeHumidityValue, 2);
                }
                LayerData.Rows.Add(NewRow);
            }
        }

        /// <summary>
        /// Writes one TemperatureValue column, converted by ConvertTemperatureValue and then
        /// rounded.
        /// </summary>
        private void FillTempretureData(DataTable LayerData, string FilterCondition)
        {

            List<TemperatureMeasurement> _MeasurmentList = _MeasureManager.RetrieveTemperatureMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));

            //Fill Data table with machine basic measurement
            for (int i = 0; i < _MeasurmentList.Count; i++)
            {
                DataRow NewRow = LayerData.NewRow();
                NewRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = _MeasurmentList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                if (_MeasurmentList[i].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()] = Math.Round((double)(MeasurementBusinessLogic.ConvertTemperatureValue((double)_MeasurmentList[i].MeasuredPrimeValue, false)), 2);
                }
                LayerData.Rows.Add(NewRow);
            }
        }

        /// <summary>
        /// RPM values are rounded to two decimals with no unit conversion.
        /// </summary>
        private void FillRPMData(DataTable LayerData, string FilterCondition)
        {
            List<RPMMeasurement> _MeasurmentList = _MeasureManager.RetrieveRPMMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));

            //Fill Data table with machine basic measurement
            for (int i = 0; i < _MeasurmentList.Count; i++)
            {
                DataRow NewRow = LayerData.NewRow();

                NewRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = _MeasurmentList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");


                if (_MeasurmentList[i].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()] = Math.Round((double)_MeasurmentList[i].MeasuredPrimeValue, 2);
                }
                LayerData.Rows.Add(NewRow);
            }
        }

        /// <summary>
        /// Mass flow values are rounded without conversion. A layer whose measurements all lack a
        /// value gets only the MeasureDate column.
        /// </summary>
        private void FillMassFlowBasicData(DataTable LayerData, string FilterCondition)
        {
            List<MFLMeasurement> _MeasurmentList = _MeasureManager.RetrieveMassFlowMeasurements(FilterCondition);

            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));

            //Fill Data table with machine basic measurement
            for (int i = 0; i < _MeasurmentList.Count; i++)
            {
                DataRow NewRow = LayerData.NewRow();
                NewRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = _MeasurmentList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                if (_MeasurmentList[i].MeasuredPrimeValue.HasValue)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()))
                    {
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString(), typeof(double));
                    }
                    NewRow[StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()] = Math.Round((double)_MeasurmentList[i].MeasuredPrimeValue, 2);
                }
                LayerData.Rows.Add(NewRow);
            }
        }
        #endregion

    }

}
