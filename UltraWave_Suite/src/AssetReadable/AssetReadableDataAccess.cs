/*
 * Inserts one AsssetReadable into the assetreadable table and returns the database id read back.
 * The SQL text is built with string.Format rather than parameters. The connection is closed in
 * finally on success and on failure, and errors are rethrown wrapped.
 */
using System;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.AssetReadable
{
    public class AssetReadableDataAccess : DataAccess
    {

        public int? SaveAssetReadable(AsssetReadable assetReadable)
        {
            int? id = null;
            IDataReader reader = null;

            if (this._Database.DbType == DAShared.DbTypes.SQLite)
            {
                // asset and location go in unquoted, so a null one becomes the SQL keyword null,
                // while tagid is quoted as text.
                string cmd = "insert into assetreadable (asset, location, tagid) values ({0}, {1}, '{2}');";

                string asset = assetReadable.Asset == null ? "null" : assetReadable.Asset.ToString();
                string location = assetReadable.Location == null ? "null" : assetReadable.Location.ToString();
                // TagId is a Guid, so it cannot be null and is always written as its string form.
                cmd = string.Format(cmd, asset, location, assetReadable.TagId.ToString());
                cmd += this._Database.LastInsertID("");
                IDbCommand objCmd = this._Database.GetCommand();
                objCmd.CommandText = cmd;
                objCmd.Connection = this._Database.GetConnection();
                _Database.OpenConnection();
                try
                {
                    reader = objCmd.ExecuteReader();
                    if (reader.Read())
                    {
                        // The first column of the first returned row is taken as the new id; with
                        // no row, null is returned.
                        id = Convert.ToInt32(reader[0].ToString());
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Occured while trying to save assetReadable into the Database", ex);
                }
                finally
                {
                    if (reader != null) { reader.Close(); }
                    _Database.CloseConnection();
                }
            }
            return id;
        }

    }
}
