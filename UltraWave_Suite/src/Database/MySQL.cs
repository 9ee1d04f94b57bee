using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// Class representing the MySQL access
    /// </summary>
    internal sealed partial class MySQL : DbBase, IDatabase, ICloneable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ConnectionString"></param>
        public MySQL(String ConnectionString)
        {
            // The connection is not opened here; OpenConnection or BeginTransaction opens it. No
            // DBConnection is stored, so this string is fixed for the instance.
            _DatabaseConnection = new MySqlConnection(ConnectionString);
            _DatabaseType = DAShared.DbTypes.MySQL;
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
            return new MySqlDataAdapter();
        }

        /// <summary>
        /// Retrieves the command object
        /// </summary>
        /// <returns>Command object</returns>
        public IDbCommand GetCommand()
        {
            return new MySqlCommand();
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
            // This transaction is not stored in _OnGoingTransaction, so Attach, CommitTransaction
            // and the close check never see it. The connection must already be open.
            return _DatabaseConnection.BeginTransaction();
        }

        /// <summary>
        /// Retrieves the data parameter object
        /// </summary>
        /// <returns>DataParameter </returns>
        public IDataParameter GetParameter()
        {
            return new MySqlParameter();
        }

        /// <summary>
        /// Sets the query parameter
        /// </summary>
        /// <param name="Command">Command object</param>
        /// <param name="DbType">DbType of the parameter</param>
        /// <param name="ParameterName">Name of the parameter</param>
        /// <param name="ParameterValue">Value of the parameter</param>
        /// <returns>index of the newly inserted parameter</returns>
        public int SetParameter(IDbCommand Command, DbType DbType, string ParameterName, object ParameterValue)
        {
            MySqlParameter Parameter = new MySqlParameter(ParameterName, ParameterValue);
            Parameter.DbType = DbType;
            return Command.Parameters.Add(Parameter);
        }

        /// <summary>
        /// Extension method which adds the specific prefix to the parameter
        /// </summary>
        /// <param name="ParameterName">given parameter</param>
        /// <returns>Parameter with the specific DB extension</returns>
        public String FormatParameterName(string ParameterName)
        {
            // MySql.Data parameter prefix, e.g. "Id" becomes "?Id".
            return "?" + ParameterName;
        }

        /// <summary>
        /// This will fetch the last id insert in the db
        /// </summary>
        /// <param name="SequenceName"></param>
        /// <returns>returns constant value</returns>
        public String LastInsertID(String SequenceName)
        {
            // Returns SQL text, not the id; the caller executes it. SequenceName is ignored.
            // @@Identity reports the last auto-increment value of the same connection, so run it
            // on the connection that did the insert.
            return "Select @@Identity;";
        }

        /// <summary>
        /// Creates a duplicate copy of this current object
        /// </summary>
        /// <returns>Newly created copy object</returns>
        public object Clone()
        {
            // MemberwiseClone is shallow: the copy shares the connection and transaction objects
            // with the original.
            return this.MemberwiseClone();
        }
    }
}
