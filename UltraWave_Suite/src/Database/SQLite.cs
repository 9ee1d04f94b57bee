using System;
using System.Data;
using System.Data.SQLite;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// Class representing the SQLite access
    /// </summary>
    public class SQLite : DbBase, IDatabase, ICloneable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ConnectionString"></param>
        public SQLite(String ConnectionString)
        {
            // No DBConnection is stored, so the file and options in this string stay fixed for the
            // instance.
            _DatabaseConnection = new SQLiteConnection(ConnectionString);
            _DatabaseType = DAShared.DbTypes.SQLite;
        }

        /// <summary>
        /// Retrieves the current connection object
        /// </summary>
        /// <returns>Connection object</returns>
        public IDbConnection GetConnection()
        {
            return _DatabaseConnection;
        }

        /// <summary>
        /// Retrieves the data adapter object
        /// </summary>
        /// <returns>Data adapter object</returns>
        public IDbDataAdapter GetDataAdapter()
        {
            return new SQLiteDataAdapter();
        }

        /// <summary>
        /// Retrieves the command object
        /// </summary>
        /// <returns>Command object</returns>
        public IDbCommand GetCommand()
        {
            return new SQLiteCommand();
        }

        /// <summary>
        /// Retrieves the data reader object
        /// </summary>
        /// <param name="Command">Command object defining SQL statement</param>
        /// <returns>DataReader</returns>
        public IDataReader GetDataReader(IDbCommand Command)
        {
            return Command.ExecuteReader();
        }

        /// <summary>
        /// Retrieves the transaction object
        /// </summary>
        /// <returns>Transaction object</returns>
        public IDbTransaction GetTransaction()
        {
            // Not tracked in _OnGoingTransaction, so DbBase commit, rollback and Attach do not
            // apply to it. The connection must already be open.
            return _DatabaseConnection.BeginTransaction();
        }

        /// <summary>
        /// Retrieves the data parameter object
        /// </summary>
        /// <returns>DataParameter </returns>
        public IDataParameter GetParameter()
        {
            return new SQLiteParameter();
        }

        /// <summary>
        /// Sets the query parameter
        /// </summary>
        /// <param name="Command">Command object</param>
        /// <param name="DbType">DbType of the parameter</param>
        /// <param name="ParameterName">Name of the parameter</param>
        /// <param name="ParameterValue">Value of the parameter</param>
        /// <returns>index of the newly inserted parameter, if successful else "-1"</returns>
        public int SetParameter(IDbCommand Command, DbType DbType, String ParameterName, object ParameterValue)
        {
            // The name is stored as given, so pass it in the same form the SQL uses. The value is
            // assigned through the returned index.
            int Index = Command.Parameters.Add(new SQLiteParameter(ParameterName, DbType));
            ((SQLiteParameter)(Command.Parameters[Index])).Value = ParameterValue;
            return Index;
        }

        /// <summary>
        /// Extension method which adds the specific prefix to the parameter
        /// </summary>
        /// <param name="ParameterName">given parameter</param>
        /// <returns>Parameter with the specific DB extension</returns>
        public String FormatParameterName(string ParameterName)
        {
            // SQLite names parameters with "@", e.g. "Id" becomes "@Id".
            return "@" + ParameterName;
        }

        /// <summary>
        /// This will fetch the last id insert in the db
        /// </summary>
        /// <param name="SequenceName"></param>
        /// <returns>returns constant value</returns>
        public String LastInsertID(String SequenceName)
        {
            // Returns SQL text. SequenceName is ignored. last_insert_rowid() reports the rowid of
            // the last insert on the same connection, so run it on the inserting connection.
            return "select last_insert_rowid();";
        }

        /// <summary>
        /// Creates a duplicate copy of this current object
        /// </summary>
        /// <returns>Newly created copy object</returns>
        public object Clone()
        {
            // Shallow copy sharing the connection and transaction with the original.
            return this.MemberwiseClone();
        }
    }
}
