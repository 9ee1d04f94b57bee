using System.Data;

using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// Summary description for DbBase.
    /// </summary>
    public abstract class DbBase
    {
        /// <summary>
        /// Database connection object
        /// </summary>
        protected IDbConnection _DatabaseConnection;

        /// <summary>
        /// Database connection object
        /// </summary>
        protected DBConnection _Connection;

        /// <summary>
        /// On going transactions
        /// </summary>
        protected IDbTransaction _OnGoingTransaction;

        /// <summary>
        /// Transaction scope enabled / disabled
        /// </summary>
        protected bool _TransactionScopeEnabled;

        /// <summary>
        /// Opens the database connection
        /// </summary>
        /// <returns>true on success, false otherwise</returns>
        public bool OpenConnection()
        {
            // Only a connection that is not Open is touched. An open connection keeps its old
            // string even if CurrentSchema has changed since. The rebuild runs only for PostgreSQL
            // with a stored DBConnection, so the schema is read afresh on each open.
            if (_DatabaseConnection.State != ConnectionState.Open)
            {
                // If connection object exists then build the connection string dynamically
                if ((_Connection != null) && (this.DbType == DAShared.DbTypes.PostGreSQL))
                    _DatabaseConnection.ConnectionString = _Connection.BuildConnectionString(DAShared.CurrentSchema);

                // The current connection is close, open the connection
                _DatabaseConnection.Open();
            }
            // Always true. A failure to open surfaces as the provider's exception.
            return true;
        }

        /// <summary>
        /// Closes the existing database connection
        /// </summary>
        /// <returns>true on success, false otherwise</returns>
        public bool CloseConnection()
        {
            // Check the status of the existing database connection
            if ((_OnGoingTransaction != null) || (_TransactionScopeEnabled))
            {
                // Closing would end the live transaction or scope. The caller gets false and the
                // connection stays open.
                Log.Instance.LogMsg("Invalid attempt to close the current connection, while having a live transaction block", Log.Level.Warning);
                return false;
            }
            else
            {
                if (_DatabaseConnection.State != ConnectionState.Closed)
                    // The current connection is not closed, close the connection
                    _DatabaseConnection.Close();
            }
            return true;
        }

        /// <summary>
        /// Gets or sets the transaction scope enabled flag
        /// </summary>
        public bool TransactionScopeEnabled
        {
            // While set, CloseConnection refuses to close. The caller must reset it to let the
            // connection close again.
            get { return _TransactionScopeEnabled; }
            set { _TransactionScopeEnabled = value; }
        }

        /// <summary>
        /// Starts the transaction block
        /// </summary>
        /// <returns>true on success, otherwise false</returns>
        public bool BeginTransaction()
        {
            bool Result = false;

            // One transaction per instance. A second begin returns false and leaves the running
            // one in charge.
            if (_OnGoingTransaction == null)
            {
                // Verification of the connection object
                if (_DatabaseConnection.State != ConnectionState.Open)
                    OpenConnection();

                // The connection is opened through OpenConnection, so the PostgreSQL string is
                // rebuilt from the current schema.
                _OnGoingTransaction = _DatabaseConnection.BeginTransaction();
                Result = true;
            }
            else
                Log.Instance.LogMsg("Invalid attempt to start a new transaction block, while having a live transaction block", Log.Level.Warning);

            return Result;
        }

        /// <summary>
        /// Commits the transaction block
        /// </summary>
        /// <returns>true on success, otherwise false</returns>
        public bool CommitTransaction()
        {
            bool Result = false;

            if (_OnGoingTransaction != null)
            {
                _OnGoingTransaction.Commit();
                // Cleared only after Commit returns. If Commit throws, the field still holds the
                // transaction, so RollBackTransaction can still act on it.
                _OnGoingTransaction = null;

                // The connection is closed after every commit, even one the caller opened before
                // BeginTransaction.
                if (_DatabaseConnection.State != ConnectionState.Closed)
                    // The current connection is not closed, close the connection
                    _DatabaseConnection.Close();

                Result = true;
            }
            else
                Log.Instance.LogMsg("Invalid attempt to commit the transaction block, there is no live transaction block",
                                                                                                    Log.Level.Warning);

            return Result;
        }

        /// <summary>
        /// Mirrors CommitTransaction: rolls back, clears the field and closes the connection. It
        /// returns false and only logs when no transaction is live.
        /// </summary>
        public bool RollBackTransaction()
        {
            bool Result = false;

            if (_OnGoingTransaction != null)
            {
                _OnGoingTransaction.Rollback();
                // As with commit, a throwing Rollback leaves the field set.
                _OnGoingTransaction = null;

                if (_DatabaseConnection.State != ConnectionState.Closed)
                    // The current connection is not closed, close the connection
                    _DatabaseConnection.Close();

                Result = true;
            }
            else
                Log.Instance.LogMsg("Invalid attempt to rollback the transaction block, there is no live transaction block", Log.Level.Warning);

            return Result;
        }

        /// <summary>
        /// Attaches the current transaction with the command object
        /// This is helpful, if more than one command take part of the one single transaction
        /// </summary>
        /// <param name="Command">Command object</param>
        /// <returns>true, on success</returns>
        public bool Attach(IDbCommand Command)
        {
            bool Result = false;

            if (_OnGoingTransaction != null)
            {
                // Commands from GetCommand are not enlisted automatically. Each one must be
                // attached before it executes inside the transaction.
                Command.Transaction = _OnGoingTransaction;
                Result = true;
            }
            else
                Log.Instance.LogMsg("Invalid attempt to attach a command object with the transaction block, there is no live transaction block", Log.Level.Warning);

            return Result;
        }

        /// <summary>
        /// Gets the db type
        /// </summary>
        public DAShared.DbTypes DbType
        {
            get { return _DatabaseType; }
        }

        /// <summary>
        /// Read only property denoting the transaction in action
        /// </summary>
        public IDbTransaction CurrentTransaction
        {
            get { return _OnGoingTransaction; }
        }

        /// <summary>
        /// Set by each subclass constructor. It is None only on an instance whose constructor did
        /// not set it.
        /// </summary>
        protected DAShared.DbTypes _DatabaseType = DAShared.DbTypes.None;
    }
}
