using System;
using System.Data;
using Npgsql;
using UltraWave_Suite.Base_Classes;


namespace UltraWave_Suite.Database
{
    /// <summary>
    /// Class representing the PostgreSQL access
    /// </summary>
    internal sealed class PostGreSQL : DbBase, IDatabase, ICloneable
    {
        /// <summary>
        /// Constructor for instating the postgresql database.
        /// </summary>
        /// <param name="ConnectionString"></param>
        public PostGreSQL(string ConnectionString)
        {
            // The constructor string is used only until SetConnection is called. After that,
            // OpenConnection replaces it on each open of a closed connection.
            _DatabaseConnection = new NpgsqlConnection(ConnectionString);
            _DatabaseType = DAShared.DbTypes.PostGreSQL;
        }

        public void SetConnection(DBConnection connection)
        {
            // Once set, the schema in use follows DAShared.CurrentSchema at every open rather than
            // at construction.
            _Connection = connection;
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
            return new NpgsqlDataAdapter();
        }

        /// <summary>
        /// Retrieves the command object
        /// </summary>
        /// <returns>Command object</returns>
        public IDbCommand GetCommand()
        {
            return new NpgsqlCommand();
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
            // Not tracked in _OnGoingTransaction, unlike BeginTransaction. The connection must
            // already be open.
            return _DatabaseConnection.BeginTransaction();
        }

        /// <summary>
        /// Retrieves the data parameter object
        /// </summary>
        /// <returns>DataParameter </returns>
        public IDataParameter GetParameter()
        {
            return new NpgsqlParameter();
        }

        /// <summary>
        /// Sets the query parameter
        /// </summary>
        /// <param name="Command">Command object</param>
        /// <param name="DbType">DbType of the parameter</param>
        /// <param name="ParameterName">Name of the parameter</param>
        /// <param name="ParameterValue">Value of the parameter</param>
        /// <returns>index of the newly inserted parameter, if successful else "-1"</returns>
        public int SetParameter(IDbCommand Command, DbType DbType, string ParameterName, object ParameterValue)
        {
            // The name is stored as given, so pass the formatted name ("@Id") when the SQL uses
            // it. The value is assigned through the returned index.
            int Index = Command.Parameters.Add(new NpgsqlParameter(ParameterName, DbType));
            ((NpgsqlParameter)(Command.Parameters[Index])).Value = ParameterValue;
            return Index;
        }

        /// <summary>
        /// Extension method which adds the specific prefix to the parameter
        /// </summary>
        /// <param name="ParameterName">given parameter</param>
        /// <returns>Parameter with the specific DB extension</returns>
        public string FormatParameterName(string ParameterName)
        {
            // Npgsql named-parameter prefix, e.g. "Id" becomes "@Id".
            return "@" + ParameterName;
        }

        /// <summary>
        /// This will fetch the last id insert in the db
        /// </summary>
        /// <param name="SequenceName"></param>
        /// <returns>returns constant value</returns>
        public string LastInsertID(string SequenceName)
        {
            // Returns SQL text. SequenceName is ignored. lastval() gives the last value any
            // sequence produced in this session, so it must run on the inserting connection before
            // any other sequence is advanced.
            return "SELECT lastval();";
        }

        /// <summary>
        /// Creates a duplicate copy of this current object
        /// </summary>
        /// <returns>Newly created copy object</returns>
        public object Clone()
        {
            // Shallow copy: connection, stored DBConnection and transaction are shared with the
            // original.
            return this.MemberwiseClone();
        }
    }
}
