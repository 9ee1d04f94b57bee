/*
 * Loads every static reading from the readingpointofmeasurestatic table, joined to readingasset
 * for its timestamp, and maps each row to a StaticReading340Result. Before querying, it checks the
 * table schema with ColumnExist, so databases both with and without a param1 column load. Rows
 * come back ordered by point of measure and then by id. Any failure in the schema check or the
 * load is rethrown as a GARRALIAException that carries only the original message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Measurement
{
    public class StaticReadings340DataAccess : DataAccess
    {
        public List<StaticReading340Result> GetAllStaticReadings340()
        {
            List<StaticReading340Result> staticReadings = new List<StaticReading340Result>();
            StringBuilder sqlQuery = new StringBuilder();

            IDataReader readings = null;
            StaticReading340Result result = null;
            // Runs before the main query and opens the connection on its own. Its result decides
            // which SELECT is built and whether param1 is read from each row, because asking a
            // reader for a column it lacks throws.
            bool columnExist = ColumnExist("param1");

            try
            {
                if (!columnExist)
                {
                    sqlQuery.Append(
                        "select A.pointofmeasurestatic, A.id, A.sensorserialnumber, A.valuedouble, " +
                        "       A.deviceserialnumber, A.sensorlastcalibdate, A.devicelastcalibdate, B.readingdatetime " +
                        "from readingpointofmeasurestatic A, readingasset B " +
                        "where A.readingasset = B.id " +
                        "order by A.pointofmeasurestatic, A.id");
                }
                else
                {
                   // Same query as the one above with A.param1 added; the join and the ordering
                   // are unchanged.
                   sqlQuery.Append(
                        "select A.pointofmeasurestatic, A.id, A.sensorserialnumber, A.valuedouble, " +
                        "       A.deviceserialnumber, A.sensorlastcalibdate, A.devicelastcalibdate, A.param1, B.readingdatetime " +
                        "from readingpointofmeasurestatic A, readingasset B " +
                        "where A.readingasset = B.id " +
                        "order by A.pointofmeasurestatic, A.id");
                }

                IDbCommand command = _Database.GetCommand();
                command.CommandText = sqlQuery.ToString();
                command.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                // The reader is closed after the loop and again in finally, so it is released even
                // when a row fails to convert.
                readings = command.ExecuteReader();
                while (readings.Read())
                {
                    result = new StaticReading340Result();
                    // id, pointofmeasurestatic and readingdatetime are converted without an empty
                    // check. A null in any of them throws and is rethrown as GARRALIAException.
                    result.ReadingPointOfMeasureStatic = Convert.ToInt32(readings["id"].ToString());

                    // A DBNull column becomes an empty string through ToString. This check
                    // therefore leaves Value null for a missing reading instead of failing in
                    // Convert.
                    if(readings["valuedouble"].ToString() != string.Empty)
                    {
                      result.Value = Convert.ToDouble(readings["valuedouble"].ToString());
                    }

                    // columnExist is tested first, so on schemas without the column the param1
                    // lookup never happens.
                    if (columnExist && readings["param1"].ToString() != string.Empty)
                    {
                        result.Param1 = Convert.ToDouble(readings["param1"].ToString());
                    }

                    result.PointOfMeasureStatic = Convert.ToInt32(readings["pointofmeasurestatic"].ToString());
                    // Going through a string means the stored date text must parse under the
                    // current culture.
                    result.ReadingDateTime = Convert.ToDateTime(readings["readingdatetime"].ToString());

                    if (readings["sensorserialnumber"].ToString() != string.Empty)
                    {
                        result.SensorSerialNumber = Convert.ToInt32(readings["sensorserialnumber"].ToString());
                    }

                    if (readings["deviceserialnumber"].ToString() != string.Empty)
                    {
                        result.DeviceSerialNumber = Convert.ToInt32(readings["deviceserialnumber"].ToString());
                    }

                    // When a calibration date is empty, the property keeps DateTime.MinValue.
                    if (readings["sensorlastcalibdate"].ToString() != string.Empty)
                    {
                        result.SensorLastCalibDate = Convert.ToDateTime(readings["sensorlastcalibdate"].ToString());
                    }

                    if (readings["devicelastcalibdate"].ToString() != string.Empty)
                    {
                        result.DeviceLastCalibDate = Convert.ToDateTime(readings["devicelastcalibdate"].ToString());
                    }

                    staticReadings.Add(result);
                }
                readings.Close();
                return staticReadings;
            }
            catch (Exception exception)
            {
                // Only the message survives; the original exception type and stack trace are not
                // kept.
                throw new GARRALIAException(exception.Message, "MeasurementDataAccess", "GetAllStaticReadings340()");
            }
            finally
            {
                if (readings != null)
                { readings.Close(); }
            }
        }

        private bool ColumnExist(string columnName)
        {
            IDataReader readings = null;
            bool columnExist = false;

            try
            {
                IDbCommand command = _Database.GetCommand();
                command.CommandText = "PRAGMA table_info('readingpointofmeasurestatic')";
                command.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                readings = command.ExecuteReader();
                // Reading stops once a match has been found. The comparison is case-sensitive, so
                // "Param1" would not match "param1".
                while (readings.Read() && !columnExist)
                {
                    if (readings["name"].ToString().Equals(columnName))
                    {
                        columnExist = true;
                    }
                }

                readings.Close();
            }
            catch (Exception exception)
            {
                throw new GARRALIAException(exception.Message, "MeasurementDataAccess", "ColumnExist()");
            }
            finally
            {
                if (readings != null)
                { readings.Close(); }
            }

            // False when no row of the table info matches the name.
            return columnExist;
        }
    }
}
