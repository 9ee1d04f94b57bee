/*
 * Inserts one Asset as a row of the asset table and returns the id the database reports for it.
 * Every value goes through a named command parameter built by AddParameter. The connection is
 * opened just before execution and is closed in finally whether the insert succeeds or throws. Any
 * error while executing or reading the id is rethrown wrapped, with the original as its inner
 * exception.
 */
using System;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Asset
{
    public class AssetDataAccess:DataAccess
    {

        public int? SaveAsset(Asset asset)
        {
            int? id = null;
            IDataReader reader = null;

            // Only the SQLite branch runs a command; for any other DbType nothing is executed and
            // id stays null.
            if (this._Database.DbType == DAShared.DbTypes.SQLite)
            {
                string cmd = "insert into asset (name, description, serialnumber, parent, assettype, assetmodel, sortorder) values (@name, @description, @serialnumber, @parent, @assettype, @assetmodel, @sortorder);";

                // A null text field is sent as the literal text null, while the nullable ids below
                // become DBNull.Value so their columns hold database NULL.
                string name = asset.Name == null ? "null" : asset.Name;
                string description = asset.Description == null ? "null" : asset.Description;
                string serialNumber = asset.SerialNumber == null ? "null" : asset.SerialNumber;
                object parentId = asset.ParentId == null ? (object)DBNull.Value : asset.ParentId.Value;
                object assetType = asset.AssetType == null ? (object)DBNull.Value : asset.AssetType.Value;
                object assetModel = asset.AssetModel == null ? (object)DBNull.Value : asset.AssetModel.Value;
                // Whatever LastInsertID returns is appended as a further statement, and its result
                // is what the reader below returns.
                cmd += this._Database.LastInsertID("");
                IDbCommand objCmd = this._Database.GetCommand();
                objCmd.CommandText = cmd;
                AddParameter(objCmd, "@name", name);
                AddParameter(objCmd, "@description", description);
                AddParameter(objCmd, "@serialnumber", serialNumber);
                AddParameter(objCmd, "@parent", parentId);
                AddParameter(objCmd, "@assettype", assetType);
                AddParameter(objCmd, "@assetmodel", assetModel);
                AddParameter(objCmd, "@sortorder", asset.SortOrder);
                objCmd.Connection = this._Database.GetConnection();
                _Database.OpenConnection();
                try
                {
                    reader = objCmd.ExecuteReader();
                    // Only the first column of the first row is read; with no rows the method
                    // returns null.
                    if (reader.Read())
                    {
                        // The value goes through ToString before Convert.ToInt32, so a non-numeric
                        // result throws and is wrapped by the catch below.
                        id = Convert.ToInt32(reader[0].ToString());
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Occured while trying to save asset into the Database", ex);
                }
                finally
                {
                    if (reader != null) { reader.Close(); }
                    _Database.CloseConnection();
                }
            }
            return id;
        }

        /// <summary>
        /// Creates a provider-specific parameter from the command itself, so the same code works
        /// for whatever IDbCommand GetCommand returns.
        /// </summary>
        private static void AddParameter(IDbCommand command, string parameterName, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

    }
}
