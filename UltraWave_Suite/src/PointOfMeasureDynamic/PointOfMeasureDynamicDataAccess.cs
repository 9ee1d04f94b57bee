/*
 * Inserts one dynamic point-of-measure row for a measurement node and returns its new ID; it does
 * this only when the inherited database is SQLite and returns null for other types. The technique
 * and sensor model come from the node's sensor category. Numeric values are formatted into the
 * SQL, while the name and tag go in as parameters. The database's last-insert-ID query is
 * appended, and the ID is read from the first column of the first row returned.
 */
using System;
using System.Linq;
using UltraWave_Suite.Database;
using UltraWave_Suite.Node;
using UltraWave_Suite.Asset;
using System.Data.SqlClient;
using static UltraWave_Suite.Sensor.SensorBusinessLogic;

namespace UltraWave_Suite.PointOfMeasureDynamic
{
    /// <summary>
    /// Uses the _Database inherited from DataAccess for its connection, its commands and its SQL
    /// helpers.
    /// </summary>
    public class PointOfMeasureDynamicDataAccess : DataAccess
    {
        public int? SavePointOfMeasureDynamic(MeasurementNode measurementNode, int pointOfMeasure)
        {
            int? lastInsert = null;
            System.Data.IDataReader reader = null;

            if (_Database.DbType == UltraWave_Suite.Database.DAShared.DbTypes.SQLite)
            {
                string strSQL = @"insert into pointofmeasuredynamic (name, pointofmeasure, technique, assetsensormodel, sortorder, tagid) " +
                                "values (@name, {0}, {1}, (select id from assetsensormodel where hardid = {2}), {3}, @tagid);";
                string technique = "";

                // Ultrasound_Extended and any unlisted group give technique 1;
                // Accelerometer_Extended gives 2.
                switch (measurementNode.CategoryDetail.CategorySensor.SensorGroupType)
                {   
                    case SensorGroups.Ultrasound_Extended:        
                        technique = "1";
                        break;
                    case SensorGroups.Accelerometer_Extended:
                        technique = "2";
                        break;
                    default:
                        technique = "1";
                        break;
                }
                // HardID is parsed as hexadecimal, so "1A" becomes 26, which the subquery matches
                // against assetsensormodel.hardid. NodeOrder fills the sortorder slot.
                strSQL = string.Format(strSQL, pointOfMeasure.ToString(), technique, Convert.ToInt32(measurementNode.CategoryDetail.CategorySensor.HardID, 16).ToString(), Convert.ToInt32(measurementNode.NodeOrder).ToString());
                strSQL += _Database.LastInsertID("");

                System.Data.IDbCommand command = _Database.GetCommand();
                command.CommandText = strSQL;
                command.Connection = _Database.GetConnection();

                System.Data.IDbDataParameter nameParameter = command.CreateParameter();
                nameParameter.ParameterName = "@name";
                // A null node name is stored as an empty string.
                nameParameter.Value = (object)measurementNode.NodeName ?? string.Empty;
                command.Parameters.Add(nameParameter);

                System.Data.IDbDataParameter tagParameter = command.CreateParameter();
                tagParameter.ParameterName = "@tagid";
                tagParameter.Value = measurementNode.m_guid.ToString();
                command.Parameters.Add(tagParameter);

                _Database.OpenConnection();
                try
                {
                    reader = command.ExecuteReader();
                    // If no row comes back, lastInsert stays null and null is returned.
                    if (reader.Read())
                    {
                        lastInsert = Convert.ToInt32(reader[0].ToString());
                    }
                    reader.Close();
                }
                catch (Exception e)
                {
                    // The original exception is kept as the inner exception under a fixed message.
                    throw new Exception("Error Occured while trying to save pointOfMeasureDynamic into the Database", e);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    // Closes the connection whether or not the insert succeeded.
                    _Database.CloseConnection();
                }
            }
            return lastInsert;
        }
    }
}
