/*
 * Inserts Location objects into a SQLite database through the DataAccess base, first creating a
 * plant row when the location has none. Each insert appends the statement from
 * _Database.LastInsertID to the same command text and reads the first column of the first result
 * row as the new id. The connection is opened before executing and closed in finally, and errors
 * are rethrown wrapped with the original as inner exception. For any database type other than
 * SQLite nothing is written and null is returned.
 */
using System;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Location
{
    internal class LocationDataAccess : DataAccess
    {
        /// <summary>
        /// Adds a plant row named 'Plant' with client 1 and a fresh GUID tag, and returns its id,
        /// or null when no row comes back.
        /// </summary>
        private int? SavePlant()
        {
            int? id = null;
            IDataReader reader = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                var query = string.Format("insert into plant (name, client, tagid) values ('Plant', 1, '{0}');",
                    Guid.NewGuid());

                query += _Database.LastInsertID("");
                var command = _Database.GetCommand();
                command.CommandText = query;
                command.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                try
                {
                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        // The value goes through ToString then Convert.ToInt32, so a non-numeric
                        // result throws and is wrapped below.
                        id = Convert.ToInt32(reader[0].ToString());
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Occured while trying to save plant into the Database", ex);
                }
                finally
                {
                    // Closes the reader on the error path too; on success the try block has
                    // already closed it.
                    if (reader != null)
                    {
                        reader.Close();
                    }

                    _Database.CloseConnection();
                }
            }
            return id;
        }

        /// <summary>
        /// Mutates the passed location: PlantId is filled in before the insert, so the caller keeps
        /// the new plant id even if the location insert then fails.
        /// </summary>
        public int? SaveLocation(Location location)
        {
            // A location without a plant first gets a new plant row of its own.
            if (location.PlantId == null)
                location.PlantId = SavePlant();

            int? id = null;
            IDataReader reader = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                var query = "insert into location (shortname, description, sortorder, parent, plant, tagid) values (@name, @desc, @sortOrder, @parent, @plant, @tagId);";

                var name = location.Name == null ? "null" : location.Name;
                var desc = location.Description == null ? "null" : location.Description;
                // Null optional ints become DBNull.Value so the provider writes SQL NULL; the
                // object casts let both branches of each conditional share one type.
                object sortOrder = location.SortOrder == null ? (object)DBNull.Value : location.SortOrder.Value;
                object parent = location.ParentId == null ? (object)DBNull.Value : location.ParentId.Value;
                object plant = location.PlantId == null ? (object)DBNull.Value : location.PlantId.Value;

                query += _Database.LastInsertID("");
                var command = _Database.GetCommand();
                command.CommandText = query;
                AddParameter(command, "@name", name);
                AddParameter(command, "@desc", desc);
                AddParameter(command, "@sortOrder", sortOrder);
                AddParameter(command, "@parent", parent);
                AddParameter(command, "@plant", plant);
                AddParameter(command, "@tagId", location.TagId.ToString());
                command.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                try
                {
                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        id = Convert.ToInt32(reader[0].ToString());
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Occured while trying to save location into the Database", ex);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }

                    _Database.CloseConnection();
                }
            }
            return id;
        }

        /// <summary>
        /// Binds one named value through the provider-neutral IDbCommand API, so it works with
        /// whatever command _Database.GetCommand returns.
        /// </summary>
        private static void AddParameter(IDbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
