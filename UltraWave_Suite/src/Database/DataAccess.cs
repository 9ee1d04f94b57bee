using System;
using System.Data;
using System.Reflection;
using System.Resources;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// this class is the base of any other data access class
    /// 
    /// </summary>
    public partial class DataAccess
    {
        #region Member Variables

        /// <summary>
        /// database access layer to access any mix of database types
        /// </summary>
        protected IDatabase _Database;

        /// <summary>
        /// ResourceManager
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Database.DatabaseStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Static, so one lock is shared by every DataAccess instance and subclass, and open,
        /// attach and execute run one at a time across the process. Rows are read from a returned
        /// reader outside this lock.
        /// </summary>
        protected static readonly object _LockObject = new object();

#endregion

        #region Constructors
        /// <summary>
        /// default constructor
        /// </summary>
        public DataAccess()
        {
            // Each instance works on its own clone taken now. A later RegisterDatabase or
            // CreateDatabase in DAShared does not reach existing instances.
            _Database = (IDatabase)DAShared.GetDatabase().Clone(); ;
         }
        #endregion

        #region protected methods
        /// <summary>
        /// executes any command without retrieving data
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns>bool</returns>
        /// <param name="IsAttach">attach or not, for nedtsense modul later</param>
        public bool ExecuteNonQuery(string ExecuteSQL, bool IsAttach)
        {
            //wait for finish
            while (_Database.GetConnection().State == ConnectionState.Executing || _Database.GetConnection().State == ConnectionState.Fetching) ;
            
            // The loop above spins with no sleep or timeout until the connection leaves Executing
            // or Fetching.
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = ExecuteSQL;
            cmd.Connection = _Database.GetConnection();
            // 0 means no command timeout, so the call waits as long as the database takes.
            cmd.CommandTimeout = 0;

            try
            {
                lock (_LockObject) 
                {
                    //first open actuall connection
                    _Database.OpenConnection();

                    if (IsAttach)
                    {
                        //Attach current schema depend on db used
                        _Database.Attach(cmd);
                    }

                    //execute command now
                    cmd.ExecuteNonQuery();
                }
			
                // Returns true or throws. The connection is left open afterwards.
                return true;
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Exception during ExecuteNonQuery: " + e, Log.Level.Error);
                // The full exception text, stack trace included, is appended to the localized
                // message.
                throw new Exception(_ResManager.GetString("String8", BLShared.CurrentUICulture) + e);
            }
            finally
            {
                //Dispose method of the command object is required for the database 
                //to be able to unlock after the transaction.
                cmd.Dispose();
            }
            
        }

        /// <summary>
        /// executes any sql select command, optionally preserving the connection, also support
        /// attaching mechanism for netsense modul
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <param name="IsAttach"></param>
        /// <param name="PreserveConnection"></param>
        /// <param name="prepareCmd"></param>
        /// <returns></returns>
        private IDataReader ExecuteReader(string ExecuteSQL, bool IsAttach, bool PreserveConnection, bool prepareCmd)
        {
            //wait until finish
            while (_Database.GetConnection().State == ConnectionState.Executing || _Database.GetConnection().State == ConnectionState.Fetching) ;

            IDataReader idrReader = null;
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = ExecuteSQL;
            cmd.Connection = _Database.GetConnection();
            cmd.CommandTimeout = 0;

            // With PreserveConnection the connection stays open after the reader closes. Otherwise
            // CommandBehavior.CloseConnection closes it together with the reader. Either way the
            // caller must close the reader.
            if (PreserveConnection)
            {
                try
                {
                    lock (_LockObject)
                    {
                        //first open actuall connection
                        _Database.OpenConnection();

                        if (IsAttach)
                        {
                            //attach schema
                            _Database.Attach(cmd);
                        }

                        // prepareCmd is honoured only on this path; the other branch ignores it.
                        if (prepareCmd)
                        {
                            cmd.Prepare();
                        }
                        idrReader = cmd.ExecuteReader();
                    }
                    return idrReader;
                }
                catch (System.Exception exp)
                {
                    Log.Instance.LogMsg(String.Format("Exception during ExecuteReader : {0} => {1}", ExecuteSQL, exp), Log.Level.Error);
                    // The SQL text goes into both the log entry and the exception message.
                    throw new Exception(String.Format(_ResManager.GetString("String7", BLShared.CurrentUICulture) + " : {0} => {1}", ExecuteSQL, exp));
                }
                finally
                {
                    //Dispose method of the command object is required for the database 
                    //to be able to unlock after the transaction.
                    cmd.Dispose();
                }
            }
            else
            {
                try
                {
                    lock (_LockObject)
                    {
                        //first open actuall connection
                        _Database.OpenConnection();

                        if (IsAttach)
                        {
                            //attach schema
                            _Database.Attach(cmd);
                        }
                        //close connection afterclosing of dataread object
                        idrReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    }
                    return idrReader;
                }
                catch (System.Exception exp)
                {
                    Log.Instance.LogMsg(String.Format("Exception during ExecuteReader : {0} => {1}", ExecuteSQL, exp), Log.Level.Error);
                    throw new Exception(String.Format(_ResManager.GetString("String7", BLShared.CurrentUICulture) + " : {0} => {1}", ExecuteSQL, exp));
                }
                finally
                {
                    //Dispose method of the command object is required for the database 
                    //to be able to unlock after the transaction.
                    cmd.Dispose();
                }

            }
        }

        /// <summary>
        /// executes multible SQL commands without attaching methode
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns></returns>
        protected bool ExecuteSQL(string ExecuteSQL)
        {
            try
            {                
                return ExecuteNonQuery(ExecuteSQL, false);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// executes multible SQL commands and does the attaching methode as well
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns></returns>
        protected bool AttachAndExecuteSQL(string ExecuteSQL)
        {
            try
            {
                return ExecuteNonQuery(ExecuteSQL, true);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// executes sql reader
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns></returns>
        protected IDataReader ExecuteReader(string ExecuteSQL)
        {
            try
            {
                // Keeps the connection open after the reader closes, with no attach.
                return ExecuteReader(ExecuteSQL, false, true, false);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// executes sql reader
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns></returns>
        public IDataReader ExecuteReader(string ExecuteSQL, bool PreserveConnection)
        {
            try
            {
                // The caller chooses whether the connection closes together with the reader.
                return ExecuteReader(ExecuteSQL, false, PreserveConnection, false);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// executes sql reader and attaches 
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns></returns>
        protected IDataReader AttachAndExecuteReader(string ExecuteSQL)
        {
            try
            {
                return ExecuteReader(ExecuteSQL, true, true, false);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// prepares and executs a sql reader
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns>IDataReader</returns>
        protected IDataReader PrepareAndExecuteReader(string ExecuteSQL)
        {
            try
            {
                return ExecuteReader(ExecuteSQL, false, true, true);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }



        #endregion

        #region Properties
        /// <summary>
        /// retrieves IDatabase object
        /// </summary>
        public IDatabase p_Database
        {
            get { return _Database; }
        }
        #endregion
    }

}
