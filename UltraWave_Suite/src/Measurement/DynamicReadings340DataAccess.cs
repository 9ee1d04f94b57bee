/*
 * Reads every stored 340 dynamic reading parameter value with one joined query and maps each row
 * to a DynamicReading340Result. One row, and so one result object, is produced per reading
 * parameter, carrying a single named value plus the reading's point, date, serial numbers,
 * calibration dates and waveform length. Any failure while querying or mapping is rethrown as a
 * GARRALIAException holding only the inner message, and the reader is closed on both the normal
 * and the exception path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Resources;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Retrieve the Dynamic Reading 340 results
    /// </summary>
    public class DynamicReadings340DataAccess : Database.DataAccess
    {
        #region CUSTOM QUERIES
        /// <summary>
        /// Retrieve all the Dynamic Reading 340 results
        /// </summary>
        /// <returns>List of DynamicReading340Result objects</returns>
        public List<DynamicReading340Result> GetAllDynamicReadings340()
        {
            // Rows are appended in query order; an empty result set returns an empty list, not
            // null.
            List<DynamicReading340Result> dynamicReadingsList = new List<DynamicReading340Result>();
            StringBuilder _strSQLStatement = new StringBuilder();
            IDataReader _reader = null;
            DynamicReading340Result dynamicReading340 = null;
            try
            {
                // Joins reading, parameter value, parameter name, asset reading and waveform rows
                // with inner joins, so a reading without a waveform row yields no rows at all; the
                // ORDER BY keeps all rows of one reading together, in parameter id order.
                _strSQLStatement.Append(@"select B.pointofmeasuredynamic, B.readingpointofmeasuredynamic, A.sensorserialnumber, B.valuedouble, A.deviceserialnumber, A.sensorlastcalibdate, A.devicelastcalibdate, C.name, D.readingdatetime, E.timelength
                             from readingpointofmeasuredynamic A, readingpointofmeasuredynparam B, pointofmeasuredynparam C, readingasset D, readingwaveform E
                             where	A.id = B.readingpointofmeasuredynamic and
                                    B.pointofmeasuredynparam = C.id and
	                                B.readingasset = D.id and
	                                B.readingpointofmeasuredynamic = E.readingpointofmeasuredynamic
                             order by B.pointofmeasuredynamic, B.readingpointofmeasuredynamic, B.id");

                IDbCommand _dbCommand = _Database.GetCommand();
                _dbCommand.CommandText = _strSQLStatement.ToString();
                _dbCommand.Connection = _Database.GetConnection();
                _Database.OpenConnection();

                _reader = _dbCommand.ExecuteReader();

                while (_reader.Read())
                {
                    // A new result is made per row, so a reading with seven named parameters
                    // becomes seven list entries, each with one value field set.
                    dynamicReading340 = new DynamicReading340Result();

                    // Required column: a null here becomes an empty string, Convert.ToInt32
                    // throws, and the whole list fails as an GARRALIAException.
                    dynamicReading340.ReadingPointOfMeasureDynamic = Convert.ToInt32(_reader["readingpointofmeasuredynamic"].ToString());

                    // An empty value leaves every value field unset, but the row is still added to
                    // the list.
                    if (_reader["valuedouble"].ToString() != string.Empty)
                    {
                        // Names are compared in lower case, so "RMS" and "rms" both match; names
                        // other than these seven are ignored.
                        if (_reader["name"].ToString().ToLower() == "rms")
                        {
                            dynamicReading340.Rms = Convert.ToDouble(_reader["valuedouble"].ToString());
                        }
                        else if (_reader["name"].ToString().ToLower() == "max rms")
                        {
                            dynamicReading340.MaxRms = Convert.ToDouble(_reader["valuedouble"].ToString());
                        }
                        else if (_reader["name"].ToString().ToLower() == "peak")
                        {
                            dynamicReading340.Peak = Convert.ToDouble(_reader["valuedouble"].ToString());
                        }
                        else if (_reader["name"].ToString().ToLower() == "sensivity")
                        {
                            dynamicReading340.Sensivity = Convert.ToDouble(_reader["valuedouble"].ToString());
                        }
                        else if (_reader["name"].ToString().ToLower() == "rms velocity")
                        {
                            dynamicReading340.RmsVelocity = Convert.ToDouble(_reader["valuedouble"].ToString());
                        }
                        else if (_reader["name"].ToString().ToLower() == "rms acc")
                        {
                            dynamicReading340.RmsAcc = Convert.ToDouble(_reader["valuedouble"].ToString());
                        }
                        else if (_reader["name"].ToString().ToLower() == "peak acc")
                        {
                            dynamicReading340.PeakAcc = Convert.ToDouble(_reader["valuedouble"].ToString());
                        }
                    }

                    // Both of these columns are required: an empty point id or date makes the
                    // conversion throw and fails the whole call.
                    dynamicReading340.PointOfMeasureDynamic = Convert.ToInt32(_reader["pointofmeasuredynamic"].ToString());
                    dynamicReading340.ReadingDateTime = Convert.ToDateTime(_reader["readingdatetime"].ToString());

                    // The remaining columns are optional: an empty string leaves the property at
                    // its default.
                    if (_reader["sensorserialnumber"].ToString() != string.Empty)
                    {
                        dynamicReading340.SensorSerialNumber = Convert.ToInt32(_reader["sensorserialnumber"].ToString());
                    }

                    if (_reader["deviceserialnumber"].ToString() != string.Empty)
                    {
                        dynamicReading340.DeviceSerialNumber = Convert.ToInt32(_reader["deviceserialnumber"].ToString());
                    }

                    if (_reader["sensorlastcalibdate"].ToString() != string.Empty)
                    {
                        dynamicReading340.SensorLastCalibDate = Convert.ToDateTime(_reader["sensorlastcalibdate"].ToString());
                    }

                    if (_reader["devicelastcalibdate"].ToString() != string.Empty)
                    {
                        dynamicReading340.DeviceLastCalibDate = Convert.ToDateTime(_reader["devicelastcalibdate"].ToString());
                    }

                    if (_reader["timelength"].ToString() != string.Empty)
                    {
                        dynamicReading340.RecordTime = Convert.ToInt32(_reader["timelength"].ToString());
                    }

                    dynamicReadingsList.Add(dynamicReading340);

                }

                // The reader is closed here and again in finally; the close in finally covers the
                // exception path.
                _reader.Close();

                return dynamicReadingsList;
            }
            catch (Exception ErrorException)
            {
                // Only the message survives in the new exception; the original exception type and
                // stack are not passed on.
                throw new GARRALIAException(ErrorException.Message, "MeasurementDataAccess", "GetAllDynamicReadings340()");
            }
            finally
            {
                if (_reader != null)
                {
                    _reader.Close();
                }
            }
        }
        #endregion
    }
}
